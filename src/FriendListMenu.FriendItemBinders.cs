/*
 * Binds one friend entry to one list row GameObject, in many variants that differ in the lowest
 * accepted index (0 or 1), the active state given to the row on each path, the helper type, the
 * FriendListItem bind call and the handler that gets hooked up. Each variant checks the index
 * against Friends and creates a fresh FriendItemLoader, which reads FriendSprites, or
 * FriendItemRefresher, which reads FriendIcons. The helper holds the Populator, this binder and
 * the row's FriendListItem, and the row is then bound. When the image for that index is still
 * null, the helper's handler is registered with the menu through AddIconLoadedListener,
 * SpritesLoaded or IconsLoaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
	private sealed partial class FriendListPopulator : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class FriendItemBinder
		{
			/// <summary>
			/// Accepts indexes 1 to Friends.Count - 1, so index 0 is never bound here; with
			/// Friends.Count 4, index 0 and index 4 both just deactivate the row and return.
			/// </summary>
			internal void BindFirstHiddenNow(int index, GameObject row)
			{
				if (index < 1 || index >= Friends.Count)
				{
					row.SetActive(false);
					return;
				}
				// A new loader per call gives every row its own helper, so each registered
				// callback holds its own Row reference instead of sharing one.
				FriendItemLoader loader = new FriendItemLoader();
				loader.Populator = Populator;
				loader.Binder = this;
				// The row is deactivated before binding, so it stays hidden after this method
				// returns even on the success path.
				row.SetActive(false);
				loader.Row = row.GetComponent<FriendListItem>();
				// FriendSprites is indexed with the same index as Friends, so it needs an entry
				// for every index that passes the range check; the sprite may still be null here
				// and is passed as is.
				loader.Row.BindFriendMember(Friends[index], Populator.Menu.FriendSprites[index], index, Populator.Menu.OnFriendSelected);
				// Only a null sprite leads to registration, so rows whose sprite already exists
				// get no callback.
				if (!(Populator.Menu.FriendSprites[index] != null))
				{
					Populator.Menu.AddIconLoadedListener(loader.ApplyBadge);
				}
			}

			/// <summary>
			/// Zero-based variant: index 0 is bound too, using FriendIcons instead of
			/// FriendSprites; invalid indexes hide the row, valid ones show it.
			/// </summary>
			internal void BindZeroShownLater(int index, GameObject row)
			{
				if (index < 0 || index >= Friends.Count)
				{
					row.SetActive(false);
					return;
				}
				FriendItemRefresher refresher = new FriendItemRefresher();
				refresher.Populator = Populator;
				refresher.Binder = this;
				row.SetActive(true);
				refresher.Row = row.GetComponent<FriendListItem>();
				// BindFriendMuted receives the icon even when it is null; the IconsLoaded
				// subscription below keeps the refresher reachable from the menu's event for as
				// long as it stays subscribed.
				refresher.Row.BindFriendMuted(Friends[index], Populator.Menu.FriendIcons[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendIcons[index] != null))
				{
					Populator.Menu.IconsLoaded += refresher.ApplyAvatar;
				}
			}

			/// <summary>
			/// Both paths leave the row active: an index below 1 or at least Friends.Count shows
			/// the row without binding it, and this method does not change its content.
			/// </summary>
			internal void BindFirstVisibleItemLater(int index, GameObject row)
			{
				if (index < 1 || index >= Friends.Count)
				{
					row.SetActive(true);
					return;
				}
				FriendItemRefresher refresher = new FriendItemRefresher();
				refresher.Populator = Populator;
				refresher.Binder = this;
				row.SetActive(true);
				refresher.Row = row.GetComponent<FriendListItem>();
				refresher.Row.BindFriendGuest(Friends[index], Populator.Menu.FriendIcons[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendIcons[index] != null))
				{
					Populator.Menu.IconsLoaded += refresher.ApplyIcon;
				}
			}

			/// <summary>
			/// Same shape as BindFirstVisibleItemLater but with a loader, FriendSprites and
			/// BindFriendLocked, and it waits on SpritesLoaded rather than IconsLoaded.
			/// </summary>
			internal void BindFirstVisibleHeaderLater(int index, GameObject row)
			{
				if (index < 1 || index >= Friends.Count)
				{
					row.SetActive(true);
					return;
				}
				FriendItemLoader loader = new FriendItemLoader();
				loader.Populator = Populator;
				loader.Binder = this;
				row.SetActive(true);
				loader.Row = row.GetComponent<FriendListItem>();
				loader.Row.BindFriendLocked(Friends[index], Populator.Menu.FriendSprites[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendSprites[index] != null))
				{
					Populator.Menu.SpritesLoaded += loader.ApplyPortrait;
				}
			}

			/// <summary>
			/// Invalid indexes show the row unbound while valid ones are bound and then left
			/// inactive; for index 0 with a non-empty Friends, the row is bound and hidden.
			/// </summary>
			internal void BindZeroVisibleStaticLater(int index, GameObject row)
			{
				if (index < 0 || index >= Friends.Count)
				{
					row.SetActive(true);
					return;
				}
				FriendItemLoader loader = new FriendItemLoader();
				loader.Populator = Populator;
				loader.Binder = this;
				row.SetActive(false);
				loader.Row = row.GetComponent<FriendListItem>();
				loader.Row.BindFriendModerator(Friends[index], Populator.Menu.FriendSprites[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendSprites[index] != null))
				{
					Populator.Menu.SpritesLoaded += loader.ApplyFrame;
				}
			}

			/// <summary>
			/// Every path ends hidden: invalid indexes skip binding, and valid ones, 0 included,
			/// are bound on an inactive row and registered through AddIconLoadedListener with
			/// ApplyPush when the sprite is null.
			/// </summary>
			internal void BindZeroHiddenNow(int index, GameObject row)
			{
				if (index < 0 || index >= Friends.Count)
				{
					row.SetActive(false);
					return;
				}
				FriendItemLoader loader = new FriendItemLoader();
				loader.Populator = Populator;
				loader.Binder = this;
				row.SetActive(false);
				loader.Row = row.GetComponent<FriendListItem>();
				loader.Row.BindFriendLocked(Friends[index], Populator.Menu.FriendSprites[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendSprites[index] != null))
				{
					Populator.Menu.AddIconLoadedListener(loader.ApplyPush);
				}
			}

			/// <summary>
			/// The row stays active on both paths; ApplyTag is subscribed to IconsLoaded only for a
			/// null icon.
			/// </summary>
			internal void BindFirstVisibleSecondLater(int index, GameObject row)
			{
				if (index < 1 || index >= Friends.Count)
				{
					row.SetActive(true);
					return;
				}
				FriendItemRefresher refresher = new FriendItemRefresher();
				refresher.Populator = Populator;
				refresher.Binder = this;
				row.SetActive(true);
				refresher.Row = row.GetComponent<FriendListItem>();
				refresher.Row.BindFriendSecondary(Friends[index], Populator.Menu.FriendIcons[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendIcons[index] != null))
				{
					Populator.Menu.IconsLoaded += refresher.ApplyTag;
				}
			}

			/// <summary>
			/// Out-of-range hides the row and in-range activates it before BindFriendPrimary, so
			/// the row's active state after the call tells whether it was bound here.
			/// </summary>
			internal void BindFirstHiddenShownNow(int index, GameObject row)
			{
				if (index < 1 || index >= Friends.Count)
				{
					row.SetActive(false);
					return;
				}
				FriendItemLoader loader = new FriendItemLoader();
				loader.Populator = Populator;
				loader.Binder = this;
				row.SetActive(true);
				loader.Row = row.GetComponent<FriendListItem>();
				loader.Row.BindFriendPrimary(Friends[index], Populator.Menu.FriendSprites[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendSprites[index] != null))
				{
					Populator.Menu.AddIconLoadedListener(loader.ApplyIcon);
				}
			}

			/// <summary>
			/// Differs from BindFirstHiddenShownNow only in BindFriendTertiary and the ApplyFrame
			/// listener.
			/// </summary>
			internal void BindFirstHiddenShownRefresh(int index, GameObject row)
			{
				if (index < 1 || index >= Friends.Count)
				{
					row.SetActive(false);
					return;
				}
				FriendItemLoader loader = new FriendItemLoader();
				loader.Populator = Populator;
				loader.Binder = this;
				row.SetActive(true);
				loader.Row = row.GetComponent<FriendListItem>();
				loader.Row.BindFriendTertiary(Friends[index], Populator.Menu.FriendSprites[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendSprites[index] != null))
				{
					Populator.Menu.AddIconLoadedListener(loader.ApplyFrame);
				}
			}

			/// <summary>
			/// Zero-based and always leaves the row active; index -1 or Friends.Count shows it
			/// unbound, and a null sprite subscribes ApplyOpen to SpritesLoaded.
			/// </summary>
			internal void BindZeroVisibleShownLater(int index, GameObject row)
			{
				if (index < 0 || index >= Friends.Count)
				{
					row.SetActive(true);
					return;
				}
				FriendItemLoader loader = new FriendItemLoader();
				loader.Populator = Populator;
				loader.Binder = this;
				row.SetActive(true);
				loader.Row = row.GetComponent<FriendListItem>();
				loader.Row.BindFriendPending(Friends[index], Populator.Menu.FriendSprites[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendSprites[index] != null))
				{
					Populator.Menu.SpritesLoaded += loader.ApplyOpen;
				}
			}

			/// <summary>
			/// With Friends.Count 3, indexes 1 and 2 are bound and shown through BindFriendLocked,
			/// while 0 and 3 are hidden unbound.
			/// </summary>
			internal void BindFirstHiddenShownLater(int index, GameObject row)
			{
				if (index < 1 || index >= Friends.Count)
				{
					row.SetActive(false);
					return;
				}
				FriendItemRefresher refresher = new FriendItemRefresher();
				refresher.Populator = Populator;
				refresher.Binder = this;
				row.SetActive(true);
				refresher.Row = row.GetComponent<FriendListItem>();
				refresher.Row.BindFriendLocked(Friends[index], Populator.Menu.FriendIcons[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendIcons[index] != null))
				{
					Populator.Menu.IconsLoaded += refresher.ApplyFrame;
				}
			}

			/// <summary>
			/// Zero-based form of the hide-invalid, show-valid refresher pattern, binding through
			/// BindFriendInvited and waiting on IconsLoaded with ApplyIcon.
			/// </summary>
			internal void BindZeroHiddenShownLater(int index, GameObject row)
			{
				if (index < 0 || index >= Friends.Count)
				{
					row.SetActive(false);
					return;
				}
				FriendItemRefresher refresher = new FriendItemRefresher();
				refresher.Populator = Populator;
				refresher.Binder = this;
				row.SetActive(true);
				refresher.Row = row.GetComponent<FriendListItem>();
				refresher.Row.BindFriendInvited(Friends[index], Populator.Menu.FriendIcons[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendIcons[index] != null))
				{
					Populator.Menu.IconsLoaded += refresher.ApplyIcon;
				}
			}

			/// <summary>
			/// Same as BindFirstHiddenShownLater apart from BindFriendOnline.
			/// </summary>
			internal void BindFirstHiddenShownDeferred(int index, GameObject row)
			{
				if (index < 1 || index >= Friends.Count)
				{
					row.SetActive(false);
					return;
				}
				FriendItemRefresher refresher = new FriendItemRefresher();
				refresher.Populator = Populator;
				refresher.Binder = this;
				row.SetActive(true);
				refresher.Row = row.GetComponent<FriendListItem>();
				refresher.Row.BindFriendOnline(Friends[index], Populator.Menu.FriendIcons[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendIcons[index] != null))
				{
					Populator.Menu.IconsLoaded += refresher.ApplyFrame;
				}
			}

			/// <summary>
			/// Inverse visibility: invalid indexes leave the row active, while valid ones are bound
			/// with Init on a deactivated row.
			/// </summary>
			internal void BindZeroVisibleInitNow(int index, GameObject row)
			{
				if (index < 0 || index >= Friends.Count)
				{
					row.SetActive(true);
					return;
				}
				FriendItemLoader loader = new FriendItemLoader();
				loader.Populator = Populator;
				loader.Binder = this;
				row.SetActive(false);
				loader.Row = row.GetComponent<FriendListItem>();
				// Init takes the same four arguments as the BindFriend calls: the friend, an image
				// that may be null, the index and the menu's selection callback.
				loader.Row.Init(Friends[index], Populator.Menu.FriendSprites[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendSprites[index] != null))
				{
					Populator.Menu.AddIconLoadedListener(loader.ApplyThumbnail);
				}
			}

			/// <summary>
			/// Same visibility inversion as BindZeroVisibleInitNow, but it starts at 1 and binds
			/// through BindFriendOnline with icons.
			/// </summary>
			internal void BindFirstVisibleHiddenLater(int index, GameObject row)
			{
				if (index < 1 || index >= Friends.Count)
				{
					row.SetActive(true);
					return;
				}
				FriendItemRefresher refresher = new FriendItemRefresher();
				refresher.Populator = Populator;
				refresher.Binder = this;
				row.SetActive(false);
				refresher.Row = row.GetComponent<FriendListItem>();
				refresher.Row.BindFriendOnline(Friends[index], Populator.Menu.FriendIcons[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendIcons[index] != null))
				{
					Populator.Menu.IconsLoaded += refresher.ApplyIcon;
				}
			}

			/// <summary>
			/// Matches BindFirstVisibleHiddenLater apart from BindFriendBusy and the ApplyEnter
			/// handler.
			/// </summary>
			internal void BindFirstVisibleHiddenDeferred(int index, GameObject row)
			{
				if (index < 1 || index >= Friends.Count)
				{
					row.SetActive(true);
					return;
				}
				FriendItemRefresher refresher = new FriendItemRefresher();
				refresher.Populator = Populator;
				refresher.Binder = this;
				row.SetActive(false);
				refresher.Row = row.GetComponent<FriendListItem>();
				refresher.Row.BindFriendBusy(Friends[index], Populator.Menu.FriendIcons[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendIcons[index] != null))
				{
					Populator.Menu.IconsLoaded += refresher.ApplyEnter;
				}
			}

			/// <summary>
			/// Zero-based version of the inverse pattern; index 0 is bound to a hidden row through
			/// BindFriendPending.
			/// </summary>
			internal void BindZeroVisibleHiddenLater(int index, GameObject row)
			{
				if (index < 0 || index >= Friends.Count)
				{
					row.SetActive(true);
					return;
				}
				FriendItemRefresher refresher = new FriendItemRefresher();
				refresher.Populator = Populator;
				refresher.Binder = this;
				row.SetActive(false);
				refresher.Row = row.GetComponent<FriendListItem>();
				refresher.Row.BindFriendPending(Friends[index], Populator.Menu.FriendIcons[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendIcons[index] != null))
				{
					Populator.Menu.IconsLoaded += refresher.ApplyRefresh;
				}
			}

			/// <summary>
			/// Hide-invalid, show-valid from index 1, binding through BindFriendMember and
			/// subscribing ApplyRefresh for a null icon.
			/// </summary>
			internal void BindFirstHiddenShownAgain(int index, GameObject row)
			{
				if (index < 1 || index >= Friends.Count)
				{
					row.SetActive(false);
					return;
				}
				FriendItemRefresher refresher = new FriendItemRefresher();
				refresher.Populator = Populator;
				refresher.Binder = this;
				row.SetActive(true);
				refresher.Row = row.GetComponent<FriendListItem>();
				refresher.Row.BindFriendMember(Friends[index], Populator.Menu.FriendIcons[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendIcons[index] != null))
				{
					Populator.Menu.IconsLoaded += refresher.ApplyRefresh;
				}
			}

			/// <summary>
			/// Loader counterpart using FriendSprites, BindFriendModerator and
			/// AddIconLoadedListener with ApplyTag.
			/// </summary>
			internal void BindFirstHiddenShownNowAlt(int index, GameObject row)
			{
				if (index < 1 || index >= Friends.Count)
				{
					row.SetActive(false);
					return;
				}
				FriendItemLoader loader = new FriendItemLoader();
				loader.Populator = Populator;
				loader.Binder = this;
				row.SetActive(true);
				loader.Row = row.GetComponent<FriendListItem>();
				loader.Row.BindFriendModerator(Friends[index], Populator.Menu.FriendSprites[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendSprites[index] != null))
				{
					Populator.Menu.AddIconLoadedListener(loader.ApplyTag);
				}
			}

			/// <summary>
			/// Like BindFirstHiddenShownAgain, but it also binds index 0 and subscribes
			/// ApplyAvatar.
			/// </summary>
			internal void BindZeroHiddenShownDeferred(int index, GameObject row)
			{
				if (index < 0 || index >= Friends.Count)
				{
					row.SetActive(false);
					return;
				}
				FriendItemRefresher refresher = new FriendItemRefresher();
				refresher.Populator = Populator;
				refresher.Binder = this;
				row.SetActive(true);
				refresher.Row = row.GetComponent<FriendListItem>();
				refresher.Row.BindFriendMember(Friends[index], Populator.Menu.FriendIcons[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendIcons[index] != null))
				{
					Populator.Menu.IconsLoaded += refresher.ApplyAvatar;
				}
			}

			/// <summary>
			/// Zero-based: bound rows are shown and invalid ones hidden, with binding done through
			/// Init.
			/// </summary>
			internal void BindZeroHiddenInitLater(int index, GameObject row)
			{
				if (index < 0 || index >= Friends.Count)
				{
					row.SetActive(false);
					return;
				}
				FriendItemRefresher refresher = new FriendItemRefresher();
				refresher.Populator = Populator;
				refresher.Binder = this;
				row.SetActive(true);
				refresher.Row = row.GetComponent<FriendListItem>();
				refresher.Row.Init(Friends[index], Populator.Menu.FriendIcons[index], index, Populator.Menu.OnFriendSelected);
				if (!(Populator.Menu.FriendIcons[index] != null))
				{
					// Each call adds one handler, so binding the same row twice while its icon is
					// null leaves two refreshers subscribed, each holding that row.
					Populator.Menu.IconsLoaded += refresher.ApplyCallback;
				}
			}
		}
	}
}
