/*
 * Adds two int-backed enums to CardSelectBase: private actions and public modes.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class CardSelectBase : CharaSelectBase
{
    private enum CardSelectAction : int
    {
        Sort,
        SortOrder,
        Filter,
        SwitchDisp,
        Run,
        Leave,
        Album
    }

    /// <summary>
    /// Values count up from zero, so SkinShip is 2.
    /// </summary>
    public enum CardSelectMode : int
    {
        UnitEdit,
        CardStory
        , SkinShip
    }
}
