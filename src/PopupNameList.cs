public class PopupNameList : PopupBase {
}
