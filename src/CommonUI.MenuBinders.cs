/*
 * Two nested binder types drive the menu header of a CommonUI instance. Each method takes the
 * owning CommonUI, switches its root object on or off, and then assigns the header icon sprite
 * from that instance's atlas. MenuIconBinder takes the sprite argument from the static
 * MenuTitleEntries table, indexed by its MenuIndex. MenuTitleBinder also writes MenuTitleText into
 * the title label and resolves the sprite through GetSpTitle(TitleKind). The binders hold only
 * configuration fields while all visual state lives on the CommonUI passed in, so the fields must
 * be set before any method runs. Within each binder, methods differ only in the active state and
 * the final boolean passed to SetSpriteFromAtlas.
 */
using UnityEngine;

public partial class CommonUI : CommonBehaviour<CommonUI> {
    private sealed partial class MenuIconBinder {
        /// <summary>
        /// Cast to int and used directly as the index into MenuTitleEntries, so its underlying
        /// value must lie within that table's bounds. An out-of-range value makes every method
        /// below fail at the lookup, and by then the root's active state has already been changed.
        /// </summary>
        internal CommonUI.MenuKind MenuIndex;

        /// <summary>
        /// Activates the root and applies the entry's sprite with the final flag true. Only this
        /// method and ShowMenuPanelIcon28 pair an active root with true among the ten Show variants
        /// of this binder.
        /// </summary>
        internal void ShowMenuPanelIcon01(CommonUI ui) {
            // The nested class can reach CommonUI's private fields such as m_Root because C# gives
            // nested types access to their container's private members.
            ui.m_Root.SetActive(true);
            // For example, if MenuIndex has underlying value 3, entry is MenuTitleEntries[3], and
            // its Second member becomes the sprite argument on the next line.
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            // Nothing ties this call to the root's state, so each method in the binder assigns the
            // sprite whether it has just shown or hidden the root.
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, true);
        }
        /// <summary>
        /// Hides the root but passes the same sprite arguments as ShowMenuPanelIcon01, so the two
        /// differ only in the active state.
        /// </summary>
        internal void HideMenuPanelIcon02(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, true);
        }
        /// <summary>
        /// Pairs a hidden root with flag false. HideMenuPanelIcon06, 07, 08, 11, 19, 23, 24 and 25
        /// make the same two calls with the same arguments, so they have identical effects.
        /// </summary>
        internal void HideMenuPanelIcon03(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        /// <summary>
        /// Pairs an active root with flag false, the most common Show combination here.
        /// ShowMenuPanelIcon13, 16, 20, 21, 22, 26 and 27 make the same calls.
        /// </summary>
        internal void ShowMenuPanelIcon04(CommonUI ui) {
            ui.m_Root.SetActive(true);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        /// <summary>
        /// Pairs a hidden root with flag true, like HideMenuPanelIcon02, 09, 10, 12, 14, 15, 17 and
        /// 18. That gives nine such methods against nine hidden-with-false methods.
        /// </summary>
        internal void HideMenuPanelIcon05(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, true);
        }
        internal void HideMenuPanelIcon06(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        internal void HideMenuPanelIcon07(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        /// <summary>
        /// Same calls as HideMenuPanelIcon03: root hidden, flag false.
        /// </summary>
        internal void HideMenuPanelIcon08(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        internal void HideMenuPanelIcon09(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, true);
        }
        /// <summary>
        /// Same calls as HideMenuPanelIcon02: root hidden, flag true.
        /// </summary>
        internal void HideMenuPanelIcon10(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, true);
        }
        internal void HideMenuPanelIcon11(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        internal void HideMenuPanelIcon12(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, true);
        }
        /// <summary>
        /// Same calls as ShowMenuPanelIcon04: root shown, flag false.
        /// </summary>
        internal void ShowMenuPanelIcon13(CommonUI ui) {
            ui.m_Root.SetActive(true);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        internal void HideMenuPanelIcon14(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, true);
        }
        internal void HideMenuPanelIcon15(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, true);
        }
        internal void ShowMenuPanelIcon16(CommonUI ui) {
            ui.m_Root.SetActive(true);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        /// <summary>
        /// Same calls as HideMenuPanelIcon02: root hidden, flag true.
        /// </summary>
        internal void HideMenuPanelIcon17(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, true);
        }
        internal void HideMenuPanelIcon18(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, true);
        }
        internal void HideMenuPanelIcon19(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        /// <summary>
        /// Root shown, flag false, matching ShowMenuPanelIcon04. Because MenuIndex is read on every
        /// call, the sprite follows whatever index the field holds at call time.
        /// </summary>
        internal void ShowMenuPanelIcon20(CommonUI ui) {
            ui.m_Root.SetActive(true);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        internal void ShowMenuPanelIcon21(CommonUI ui) {
            ui.m_Root.SetActive(true);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        internal void ShowMenuPanelIcon22(CommonUI ui) {
            ui.m_Root.SetActive(true);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        /// <summary>
        /// Root hidden, flag false, matching HideMenuPanelIcon03.
        /// </summary>
        internal void HideMenuPanelIcon23(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        internal void HideMenuPanelIcon24(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        internal void HideMenuPanelIcon25(CommonUI ui) {
            ui.m_Root.SetActive(false);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        /// <summary>
        /// Root shown, flag false, matching ShowMenuPanelIcon04.
        /// </summary>
        internal void ShowMenuPanelIcon26(CommonUI ui) {
            ui.m_Root.SetActive(true);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        internal void ShowMenuPanelIcon27(CommonUI ui) {
            ui.m_Root.SetActive(true);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, false);
        }
        /// <summary>
        /// Last MenuIconBinder method and the second one, after ShowMenuPanelIcon01, that activates
        /// the root with flag true. The binder therefore has 28 methods: 10 Show and 18 Hide.
        /// </summary>
        internal void ShowMenuPanelIcon28(CommonUI ui) {
            ui.m_Root.SetActive(true);
            CommonUI.MenuEntry entry = CommonUI.MenuTitleEntries[(int)MenuIndex];
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, entry.Second, true);
        }
    }
    private sealed partial class MenuTitleBinder {
        /// <summary>
        /// Every method of this binder writes this value into m_MenuTitle.text, including the Hide
        /// methods, so the label holds this text after any call even while the root is inactive.
        /// </summary>
        internal string MenuTitleText;
        /// <summary>
        /// Passed to GetSpTitle on each call rather than resolved once. Changing TitleKind between
        /// calls changes the sprite that the next method applies.
        /// </summary>
        internal CommonUI.TitleKind TitleKind;
        /// <summary>
        /// Each method here makes three calls in a fixed order: set the root active state, set the
        /// label text, then assign the icon. This method shows the root and passes flag false.
        /// </summary>
        internal void ShowMenuTitle01(CommonUI ui) {
            ui.m_Root.SetActive(true);
            // The text is set after SetActive, so a Show call activates the root before the label
            // receives MenuTitleText.
            ui.m_MenuTitle.text = MenuTitleText;
            // The sprite argument comes from GetSpTitle(TitleKind), not from the MenuTitleEntries
            // table used by MenuIconBinder.
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        /// <summary>
        /// Root hidden, flag true. HideMenuTitle04, 06, 14, 15, 20, 24, 29, 32, 35, 36 and 40 make
        /// the same calls, twelve methods in all.
        /// </summary>
        internal void HideMenuTitle02(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        /// <summary>
        /// Root shown, flag true. ShowMenuTitle09, 17, 18, 22, 23, 26, 27, 30 and 41 make the same
        /// calls, ten methods in all.
        /// </summary>
        internal void ShowMenuTitle03(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        internal void HideMenuTitle04(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        /// <summary>
        /// Root hidden, flag false. HideMenuTitle11, 13, 21, 28, 31, 33, 34, 37, 38 and 39 make the
        /// same calls, eleven methods in all.
        /// </summary>
        internal void HideMenuTitle05(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        internal void HideMenuTitle06(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        /// <summary>
        /// Root shown, flag false, as in ShowMenuTitle01. ShowMenuTitle08, 10, 12, 16, 19 and 25
        /// also use this pair, eight methods in all.
        /// </summary>
        internal void ShowMenuTitle07(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        internal void ShowMenuTitle08(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        /// <summary>
        /// Same calls as ShowMenuTitle03: root shown, label set, flag true.
        /// </summary>
        internal void ShowMenuTitle09(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        internal void ShowMenuTitle10(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        /// <summary>
        /// Same calls as HideMenuTitle05: root hidden, label set, flag false.
        /// </summary>
        internal void HideMenuTitle11(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        internal void ShowMenuTitle12(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        internal void HideMenuTitle13(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        /// <summary>
        /// Same calls as HideMenuTitle02: root hidden, flag true.
        /// </summary>
        internal void HideMenuTitle14(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        internal void HideMenuTitle15(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        internal void ShowMenuTitle16(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        /// <summary>
        /// Same calls as ShowMenuTitle03: root shown, flag true.
        /// </summary>
        internal void ShowMenuTitle17(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        internal void ShowMenuTitle18(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        internal void ShowMenuTitle19(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        /// <summary>
        /// Same calls as HideMenuTitle02. The label and icon still update while the root is
        /// inactive.
        /// </summary>
        internal void HideMenuTitle20(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        internal void HideMenuTitle21(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        /// <summary>
        /// Same calls as ShowMenuTitle03: root shown, flag true.
        /// </summary>
        internal void ShowMenuTitle22(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        internal void ShowMenuTitle23(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        internal void HideMenuTitle24(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        /// <summary>
        /// Same calls as ShowMenuTitle01: root shown, flag false.
        /// </summary>
        internal void ShowMenuTitle25(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        internal void ShowMenuTitle26(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        internal void ShowMenuTitle27(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        /// <summary>
        /// Same calls as HideMenuTitle05: root hidden, flag false.
        /// </summary>
        internal void HideMenuTitle28(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        internal void HideMenuTitle29(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        /// <summary>
        /// Same calls as ShowMenuTitle03: root shown, flag true.
        /// </summary>
        internal void ShowMenuTitle30(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        internal void HideMenuTitle31(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        internal void HideMenuTitle32(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        /// <summary>
        /// Same calls as HideMenuTitle05: root hidden, flag false.
        /// </summary>
        internal void HideMenuTitle33(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        internal void HideMenuTitle34(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        internal void HideMenuTitle35(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        /// <summary>
        /// Same calls as HideMenuTitle02: root hidden, flag true.
        /// </summary>
        internal void HideMenuTitle36(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        internal void HideMenuTitle37(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        /// <summary>
        /// Same calls as HideMenuTitle05: root hidden, flag false.
        /// </summary>
        internal void HideMenuTitle38(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        internal void HideMenuTitle39(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), false);
        }
        /// <summary>
        /// Same calls as HideMenuTitle02: root hidden, flag true.
        /// </summary>
        internal void HideMenuTitle40(CommonUI ui) {
            ui.m_Root.SetActive(false);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
        /// <summary>
        /// Last MenuTitleBinder method: root shown, flag true, matching ShowMenuTitle03. Across the
        /// 41 methods the counts are 8 shown-false, 10 shown-true, 12 hidden-true and 11
        /// hidden-false.
        /// </summary>
        internal void ShowMenuTitle41(CommonUI ui) {
            ui.m_Root.SetActive(true);
            ui.m_MenuTitle.text = MenuTitleText;
            ImageExtensions.SetSpriteFromAtlas(ui.m_MenuTitleIcon, ui.m_Atlas, CommonUI.GetSpTitle(TitleKind), true);
        }
    }
}
