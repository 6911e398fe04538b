/*
 * Private enums used by ProfilePageMenu to select whose profile is shown, text alignment, which
 * name field changes, and follow actions.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class ProfilePageMenu : BaseMenu
{
    private enum ProfileMode
    {
        Friend = 1,
        User = 2,
    }

    private enum TextAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2,
    }

    private enum ChangeMode
    {
        USERNAME = 1,
        USERNICKNAME = 2,
    }

    private enum FollowStateKind
    {
        Follow = 1,
        FollowRelease = 2,
    }
}
