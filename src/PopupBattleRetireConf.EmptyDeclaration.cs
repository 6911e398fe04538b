public partial class PopupBattleRetireConf : PopupBase {
}
