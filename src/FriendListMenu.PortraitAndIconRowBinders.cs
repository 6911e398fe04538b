/*
 * Binds one friend row of the menu's list by index, choosing its visibility and which
 * FriendListItem binding to call. Each method checks the index against Friends, either from 0 or
 * treating index 0 as out of range, and sets the GameObject active or inactive by a fixed rule for
 * the out-of-range and in-range cases. In range, it creates a FriendItemRefresher (portrait rows)
 * or FriendItemLoader (icon rows) that carries the populator, this binder and the row. It then
 * binds the friend with the image at the same index and the menu's OnFriendSelected callback. When
 * that image is still null, it hooks the helper to the menu's PortraitsLoaded or IconsLoaded
 * notification so the row can be updated after loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class FriendListMenu : BaseMenu
{
    private sealed partial class FriendListPopulator : IEnumerator, IDisposable, IEnumerator<object>
    {
        private sealed partial class FriendItemBinder
        {
            /// <summary>
            /// Treats index 0 like an out-of-range index, so with Friends.Count of 3 only indexes 1
            /// and 2 are bound while 0 and 3 are just shown. In range the row is hidden but still
            /// bound as pending.
            /// </summary>
            internal void BindPortraitRowFromOneShowOutsideHideInside(int index, GameObject item)
            {
                // Only Friends.Count bounds the index, so FriendPortraits needs at least as many
                // entries as Friends for the lookup below to stay in range.
                if (index <= 0 || index >= this.Friends.Count)
                {
                    // Out-of-range indexes, including 0 here, leave the row visible with no friend
                    // data bound to it.
                    item.SetActive(true);
                }
                else
                {
                    // When it is subscribed below, the helper outlives this call, carrying the
                    // populator, this binder and the row so its handler can still reach them once
                    // portraits finish loading.
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    // GetComponent still finds components on an inactive GameObject, so
                    // deactivating before the lookup does not stop the binding.
                    item.SetActive(false);
                    // The item must carry a FriendListItem component; otherwise Row is null and
                    // the Bind call below throws a NullReferenceException.
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    // The friend, its portrait and the index all come from the same position; the
                    // portrait may still be null here.
                    anon_obj.Row.BindFriendPending(this.Friends[index], this.Populator.Menu.FriendPortraits[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // A null portrait means it has not been loaded yet, so ApplyPortrait is added
                    // to PortraitsLoaded. Each call that meets a null portrait adds another
                    // handler, and nothing in this method removes one.
                    if (this.Populator.Menu.FriendPortraits[index] == null)
                        this.Populator.Menu.PortraitsLoaded += new System.Action(anon_obj.ApplyPortrait);
                }
            }

            /// <summary>
            /// Counts from 0, so every valid index is bound; for a list of 3, indexes 0 to 2 are
            /// bound and only negatives or 3 and above take the visible branch.
            /// </summary>
            internal void BindIconRowFromZeroShowOutsideHideInside2(int index, GameObject item)
            {
                if (index < 0 || index >= this.Friends.Count)
                {
                    item.SetActive(true);
                }
                else
                {
                    // FriendItemLoader is the icon-row helper, paired with FriendIcons and
                    // IconsLoaded, where portrait rows use FriendItemRefresher with
                    // FriendPortraits and PortraitsLoaded.
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    // In range the row is made inactive, yet it is still bound muted, so it holds
                    // the friend's data while hidden.
                    item.SetActive(false);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    anon_obj.Row.BindFriendMuted(this.Friends[index], this.Populator.Menu.FriendIcons[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // ApplyIcon is subscribed only while the icon at this index is null; a row
                    // whose icon is already loaded receives it through the BindFriendMuted
                    // argument instead.
                    if (this.Populator.Menu.FriendIcons[index] == null)
                        this.Populator.Menu.IconsLoaded += new System.Action(anon_obj.ApplyIcon);
                }
            }

            /// <summary>
            /// Index 0 falls into the first branch, and both branches leave the row active, so the
            /// only difference between them is whether friend data is bound.
            /// </summary>
            internal void BindIconRowFromOneShowOutsideShowInside2(int index, GameObject item)
            {
                if (index <= 0 || index >= this.Friends.Count)
                {
                    item.SetActive(true);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    // Activating here matches the out-of-range branch, so every row this method
                    // touches ends up visible.
                    item.SetActive(true);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    // Binds the row as online with the icon at the same index; the selection
                    // callback wraps the menu's OnFriendSelected as an Action of uint.
                    anon_obj.Row.BindFriendOnline(this.Friends[index], this.Populator.Menu.FriendIcons[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // The online-specific ApplyIconOnline handler is the one added here, not the
                    // general ApplyIcon used by some other icon binders.
                    if (this.Populator.Menu.FriendIcons[index] == null)
                        this.Populator.Menu.IconsLoaded += new System.Action(anon_obj.ApplyIconOnline);
                }
            }

            /// <summary>
            /// Hides index 0 and indexes past the end, and shows in-range rows; for a list of 4,
            /// indexes 1 to 3 are shown and bound, while 0 and 4 are hidden.
            /// </summary>
            internal void BindPortraitRowFromOneHideOutsideShowInside(int index, GameObject item)
            {
                if (index <= 0 || index >= this.Friends.Count)
                {
                    // In the Hide-outside binders a slot with no friend ends up inactive rather
                    // than shown empty.
                    item.SetActive(false);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(true);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    // Bound as locked, passing the portrait even when it is still null.
                    anon_obj.Row.BindFriendLocked(this.Friends[index], this.Populator.Menu.FriendPortraits[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // The handler belongs to this particular helper, so when PortraitsLoaded is
                    // raised ApplyPortraitLocked works on this row and not on another subscribed
                    // row.
                    if (this.Populator.Menu.FriendPortraits[index] == null)
                        this.Populator.Menu.PortraitsLoaded += new System.Action(anon_obj.ApplyPortraitLocked);
                }
            }

            /// <summary>
            /// Index 0 and indexes at or above Friends.Count leave the row shown without binding;
            /// indexes 1 to Count minus 1 are shown and bound busy.
            /// </summary>
            internal void BindPortraitRowFromOneShowOutsideShowInside(int index, GameObject item)
            {
                if (index <= 0 || index >= this.Friends.Count)
                {
                    item.SetActive(true);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(true);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    // The busy binding is shared with BindPortraitRowFromOneShowOutsideShowInside2
                    // and BindPortraitRowFromZeroShowOutsideShowInside3; this method differs by
                    // subscribing ApplyPortraitBusy together with its lower bound of 1.
                    anon_obj.Row.BindFriendBusy(this.Friends[index], this.Populator.Menu.FriendPortraits[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    if (this.Populator.Menu.FriendPortraits[index] == null)
                        this.Populator.Menu.PortraitsLoaded += new System.Action(anon_obj.ApplyPortraitBusy);
                }
            }

            /// <summary>
            /// Index 0 is skipped; in range the row is hidden and bound as blocked, with
            /// ApplyIconBlocked subscribed if the icon is missing.
            /// </summary>
            internal void BindIconRowFromOneShowOutsideHideInside(int index, GameObject item)
            {
                if (index <= 0 || index >= this.Friends.Count)
                {
                    item.SetActive(true);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    // Unlike the out-of-range branch above, a valid friend row ends up inactive
                    // here while indexes outside the list stay visible.
                    item.SetActive(false);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    anon_obj.Row.BindFriendBlocked(this.Friends[index], this.Populator.Menu.FriendIcons[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    if (this.Populator.Menu.FriendIcons[index] == null)
                        this.Populator.Menu.IconsLoaded += new System.Action(anon_obj.ApplyIconBlocked);
                }
            }

            /// <summary>
            /// Counts from 0 and keeps every row active; valid indexes are bound muted.
            /// </summary>
            internal void BindIconRowFromZeroShowOutsideShowInside(int index, GameObject item)
            {
                if (index < 0 || index >= this.Friends.Count)
                {
                    item.SetActive(true);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(true);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    // The same muted binding as BindIconRowFromZeroShowOutsideHideInside2, but
                    // here the row stays active.
                    anon_obj.Row.BindFriendMuted(this.Friends[index], this.Populator.Menu.FriendIcons[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // The handler goes through AddIconsLoadedListener rather than being added to
                    // IconsLoaded directly as the other icon binders do; what happens to it then
                    // is up to the menu.
                    if (this.Populator.Menu.FriendIcons[index] == null)
                        this.Populator.Menu.AddIconsLoadedListener(new System.Action(anon_obj.ApplyIconMuted));
                }
            }

            /// <summary>
            /// Same visibility as BindPortraitRowFromOneHideOutsideShowInside, hidden for index 0
            /// and past the end and shown for 1 to Count minus 1, but the row is bound as a member.
            /// </summary>
            internal void BindPortraitRowFromOneHideOutsideShowInside2(int index, GameObject item)
            {
                if (index <= 0 || index >= this.Friends.Count)
                {
                    item.SetActive(false);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(true);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    anon_obj.Row.BindFriendMember(this.Friends[index], this.Populator.Menu.FriendPortraits[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // ApplyPortraitMember is the handler added when the member row's portrait is
                    // still null.
                    if (this.Populator.Menu.FriendPortraits[index] == null)
                        this.Populator.Menu.PortraitsLoaded += new System.Action(anon_obj.ApplyPortraitMember);
                }
            }

            /// <summary>
            /// Differs from BindPortraitRowFromOneShowOutsideShowInside only in the handler it
            /// subscribes: ApplyPortraitBusyAlt in place of ApplyPortraitBusy.
            /// </summary>
            internal void BindPortraitRowFromOneShowOutsideShowInside2(int index, GameObject item)
            {
                if (index <= 0 || index >= this.Friends.Count)
                {
                    item.SetActive(true);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(true);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    anon_obj.Row.BindFriendBusy(this.Friends[index], this.Populator.Menu.FriendPortraits[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    if (this.Populator.Menu.FriendPortraits[index] == null)
                        this.Populator.Menu.PortraitsLoaded += new System.Action(anon_obj.ApplyPortraitBusyAlt);
                }
            }

            /// <summary>
            /// Counts from 0 and hides only indexes outside the list; with an empty list even index
            /// 0 is hidden, because 0 is not below a Count of 0.
            /// </summary>
            internal void BindPortraitRowFromZeroHideOutsideShowInside(int index, GameObject item)
            {
                if (index < 0 || index >= this.Friends.Count)
                {
                    item.SetActive(false);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(true);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    // Bound as secondary, but the handler for a missing portrait is the plain
                    // ApplyPortrait, not a secondary-specific one.
                    anon_obj.Row.BindFriendSecondary(this.Friends[index], this.Populator.Menu.FriendPortraits[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    if (this.Populator.Menu.FriendPortraits[index] == null)
                        this.Populator.Menu.PortraitsLoaded += new System.Action(anon_obj.ApplyPortrait);
                }
            }

            /// <summary>
            /// Counts from 0, keeps rows active in both branches and binds valid rows as away using
            /// the icon list.
            /// </summary>
            internal void BindIconRowFromZeroShowOutsideShowInside2(int index, GameObject item)
            {
                if (index < 0 || index >= this.Friends.Count)
                {
                    item.SetActive(true);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(true);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    anon_obj.Row.BindFriendAway(this.Friends[index], this.Populator.Menu.FriendIcons[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // ApplyIconAway is added to IconsLoaded only while the icon at this index is
                    // null.
                    if (this.Populator.Menu.FriendIcons[index] == null)
                        this.Populator.Menu.IconsLoaded += new System.Action(anon_obj.ApplyIconAway);
                }
            }

            /// <summary>
            /// Counts from 0 and shows every row; valid indexes are bound as moderator with their
            /// portrait.
            /// </summary>
            internal void BindPortraitRowFromZeroShowOutsideShowInside(int index, GameObject item)
            {
                if (index < 0 || index >= this.Friends.Count)
                {
                    item.SetActive(true);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(true);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    anon_obj.Row.BindFriendModerator(this.Friends[index], this.Populator.Menu.FriendPortraits[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // The moderator-specific ApplyPortraitModerator handler is subscribed while
                    // the portrait is missing.
                    if (this.Populator.Menu.FriendPortraits[index] == null)
                        this.Populator.Menu.PortraitsLoaded += new System.Action(anon_obj.ApplyPortraitModerator);
                }
            }

            /// <summary>
            /// Index 0 is left unbound but shown; indexes 1 to Count minus 1 are shown and bound
            /// locked with their icon.
            /// </summary>
            internal void BindIconRowFromOneShowOutsideShowInside(int index, GameObject item)
            {
                if (index <= 0 || index >= this.Friends.Count)
                {
                    item.SetActive(true);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(true);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    anon_obj.Row.BindFriendLocked(this.Friends[index], this.Populator.Menu.FriendIcons[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // The icon row subscribes the general ApplyIcon, while the locked portrait row
                    // subscribes ApplyPortraitLocked.
                    if (this.Populator.Menu.FriendIcons[index] == null)
                        this.Populator.Menu.IconsLoaded += new System.Action(anon_obj.ApplyIcon);
                }
            }

            /// <summary>
            /// Counts from 0, shows every row and binds valid ones as away with their portrait.
            /// </summary>
            internal void BindPortraitRowFromZeroShowOutsideShowInside2(int index, GameObject item)
            {
                if (index < 0 || index >= this.Friends.Count)
                {
                    item.SetActive(true);
                }
                else 
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(true);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    anon_obj.Row.BindFriendAway(this.Friends[index], this.Populator.Menu.FriendPortraits[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // ApplyPortraitAway is chosen here, whereas
                    // BindPortraitRowFromOneHideOutsideHideInside binds away rows but subscribes
                    // the plain ApplyPortrait.
                    if (this.Populator.Menu.FriendPortraits[index] == null)
                        this.Populator.Menu.PortraitsLoaded += new System.Action(anon_obj.ApplyPortraitAway);
                }
            }

            /// <summary>
            /// Index 0 and past-the-end indexes stay shown without data; valid indexes from 1 are
            /// bound as requester.
            /// </summary>
            internal void BindPortraitRowFromOneShowOutsideShowInside3(int index, GameObject item)
            {
                if (index <= 0 || index >= this.Friends.Count)
                {
                    item.SetActive(true);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(true);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    anon_obj.Row.BindFriendRequester(this.Friends[index], this.Populator.Menu.FriendPortraits[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // The plain ApplyPortrait handler covers a requester row whose portrait is not
                    // yet loaded.
                    if (this.Populator.Menu.FriendPortraits[index] == null)
                        this.Populator.Menu.PortraitsLoaded += new System.Action(anon_obj.ApplyPortrait);
                }
            }

            /// <summary>
            /// Counts from 0; a slot with no friend is hidden, while a valid row is shown and bound
            /// as moderator using its icon.
            /// </summary>
            internal void BindIconRowFromZeroHideOutsideShowInside(int index, GameObject item)
            {
                if (index < 0 || index >= this.Friends.Count)
                {
                    item.SetActive(false);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(true);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    anon_obj.Row.BindFriendModerator(this.Friends[index], this.Populator.Menu.FriendIcons[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // ApplyIconModerator is added only when the icon at this index is null.
                    if (this.Populator.Menu.FriendIcons[index] == null)
                        this.Populator.Menu.IconsLoaded += new System.Action(anon_obj.ApplyIconModerator);
                }
            }

            /// <summary>
            /// Both branches deactivate the row, so every item passed here ends up inactive; valid
            /// indexes from 1 are still bound pending.
            /// </summary>
            internal void BindPortraitRowFromOneHideOutsideHideInside2(int index, GameObject item)
            {
                if (index <= 0 || index >= this.Friends.Count)
                {
                    item.SetActive(false);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(false);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    anon_obj.Row.BindFriendPending(this.Friends[index], this.Populator.Menu.FriendPortraits[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    if (this.Populator.Menu.FriendPortraits[index] == null)
                        this.Populator.Menu.PortraitsLoaded += new System.Action(anon_obj.ApplyPortraitPending);
                }
            }

            /// <summary>
            /// Counts from 0; slots outside the list are shown, while valid rows are hidden and
            /// bound as blocked.
            /// </summary>
            internal void BindIconRowFromZeroShowOutsideHideInside(int index, GameObject item)
            {
                if (index < 0 || index >= this.Friends.Count)
                {
                    item.SetActive(true);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(false);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    anon_obj.Row.BindFriendBlocked(this.Friends[index], this.Populator.Menu.FriendIcons[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // ApplyIconBlockedAlt is subscribed here, whereas
                    // BindIconRowFromOneShowOutsideHideInside subscribes ApplyIconBlocked.
                    if (this.Populator.Menu.FriendIcons[index] == null)
                        this.Populator.Menu.IconsLoaded += new System.Action(anon_obj.ApplyIconBlockedAlt);
                }
            }

            /// <summary>
            /// Index 0 and past-the-end slots are shown empty; valid indexes from 1 are hidden and
            /// bound as invited.
            /// </summary>
            internal void BindIconRowFromOneShowOutsideHideInside2(int index, GameObject item)
            {
                if (index <= 0 || index >= this.Friends.Count)
                {
                    item.SetActive(true);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemLoader();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(false);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    anon_obj.Row.BindFriendInvited(this.Friends[index], this.Populator.Menu.FriendIcons[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // ApplyIconInvited waits on IconsLoaded when the invited row has no icon yet.
                    if (this.Populator.Menu.FriendIcons[index] == null)
                        this.Populator.Menu.IconsLoaded += new System.Action(anon_obj.ApplyIconInvited);
                }
            }

            /// <summary>
            /// Deactivates the row in both branches; valid indexes from 1 are bound away with their
            /// portrait.
            /// </summary>
            internal void BindPortraitRowFromOneHideOutsideHideInside(int index, GameObject item)
            {
                if (index <= 0 || index >= this.Friends.Count)
                {
                    item.SetActive(false);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(false);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    anon_obj.Row.BindFriendAway(this.Friends[index], this.Populator.Menu.FriendPortraits[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // The plain ApplyPortrait handler is used here, unlike the away binder that
                    // counts from 0 and subscribes ApplyPortraitAway.
                    if (this.Populator.Menu.FriendPortraits[index] == null)
                        this.Populator.Menu.PortraitsLoaded += new System.Action(anon_obj.ApplyPortrait);
                }
            }

            /// <summary>
            /// Counts from 0 and shows every row; the row is bound as busy and a null portrait is
            /// filled later through the busy handler.
            /// </summary>
            internal void BindPortraitRowFromZeroShowOutsideShowInside3(int index, GameObject item)
            {
                // With a Count of 5, index 0 is bound here, while
                // BindPortraitRowFromOneShowOutsideShowInside, which is otherwise the same, leaves
                // it unbound.
                if (index < 0 || index >= this.Friends.Count)
                {
                    item.SetActive(true);
                }
                else
                {
                    FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher anon_obj = new FriendListMenu.FriendListPopulator.FriendItemBinder.FriendItemRefresher();
                    anon_obj.Populator = this.Populator;
                    anon_obj.Binder = this;
                    item.SetActive(true);
                    anon_obj.Row = item.GetComponent<FriendListItem>();
                    anon_obj.Row.BindFriendBusy(this.Friends[index], this.Populator.Menu.FriendPortraits[index], index, new System.Action<uint>(this.Populator.Menu.OnFriendSelected));
                    // Only a null portrait at this index adds the handler; a portrait that is
                    // already present reaches the row through BindFriendBusy.
                    if (this.Populator.Menu.FriendPortraits[index] == null)
                        this.Populator.Menu.PortraitsLoaded += new System.Action(anon_obj.ApplyPortraitBusy);
                }
            }
        }
    }
}
