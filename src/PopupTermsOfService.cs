public class PopupTermsOfService : PopupBase {
}
