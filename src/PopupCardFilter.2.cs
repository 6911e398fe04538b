public class PopupCardFilter : PopupBase {
}
