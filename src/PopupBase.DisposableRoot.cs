public abstract partial class PopupBase : UnityEngine.MonoBehaviour, System.IDisposable {
	/// <summary>
	/// Empty by default, so a subclass without an override releases nothing.
	/// </summary>
	public virtual void Dispose() { }
	protected UnityEngine.GameObject Root { get; set; }
}
