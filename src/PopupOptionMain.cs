public partial class PopupOptionMain : PopupBase {
	/// <summary>
	/// As shown, it returns without storing or calling onClosed.
	/// </summary>
	public void Setup(System.Action onClosed) { }
}
