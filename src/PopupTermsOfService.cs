public partial class PopupTermsOfService : PopupBase {
}
