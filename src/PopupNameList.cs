public partial class PopupNameList : PopupBase {
}
