public class PopupBattleRetireConf : PopupBase {
}
