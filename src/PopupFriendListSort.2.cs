public class PopupFriendListSort : PopupBase {
}
