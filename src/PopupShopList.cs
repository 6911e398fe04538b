/*
 * Shows a shop list popup. OpenRoutine loads a shared item sprite and the first banner, builds one
 * ShopItem row per entry, and only then reveals the popup. Each exit (the close button, a row
 * purchase or one of the three info buttons) records a CloseAction and calls Close. The recorded
 * action is carried out only in OnDestroy, so the buy and close callbacks and the follow-up
 * ShopManager popups run after this popup is torn down. Sprite handles collected while opening are
 * released in OnDestroy too.
 */
using Elnotec;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupShopList : PopupBase {
	/// <summary>
	/// Records which exit the user took, and OnDestroy reads it to choose what to run. Close is
	/// value 0, so a popup destroyed without any button press takes the Close path.
	/// </summary>
	private enum CloseAction
	{
		Close,
		Buy,
		Specified,
		Settlement,
		StoneBreakDown
	}

	private List<ShopItem> shopItems = new List<ShopItem>();

	/// <summary>
	/// Handles returned by SpriteLoader, kept so OnDestroy can release them.
	/// </summary>
	private List<ulong> itemSpriteHandles = new List<ulong>();

	private PopupShopList.CloseAction closeAction;

	private Action onClose;

	private Action<uint, int, string> onBuy;

	private string selectedItemKey;

	private Sprite[] itemSprites;

	[SerializeField]
	private GameObject m_ItemRoot;

	[SerializeField]
	private ShopItem m_ShopItem;

	private ulong bannerHandle;

	[SerializeField]
	private Image m_BannerImg;

	[SerializeField]
	private Text m_StoneCountLbl;

	/// <summary>
	/// Together with selectedItemId and selectedItemKey, this holds the purchase picked in
	/// OnBuyItem until OnDestroy passes it to onBuy.
	/// </summary>
	private int selectedItemValue;

	private uint selectedItemId;

	[SerializeField]
	private GameObject m_SettlementBtn;

	[SerializeField]
	private GameObject m_SpecifiedCommercialBtn;

	/// <summary>
	/// Returns at once, and the popup becomes visible only when OpenRoutine finishes loading.
	/// </summary>
	public void Open(string title, List<ShopItem2> items, Action<uint, int, string> onBuyItem, List<ShopBanner> banners, Action onClosePopup = null)
	{
		base.StartCoroutine(this.OpenRoutine(title, items, onBuyItem, banners, onClosePopup));
	}

	private IEnumerator OpenRoutine(string title, List<ShopItem2> items, Action<uint, int, string> onBuyItem, List<ShopBanner> banners, Action onClosePopup = null)
	{
		// The settlement and specified-commercial buttons are hidden when the server environment
		// is InReview.
		this.m_SettlementBtn.SetActive(UserSession.CurrentEnvironment != ServerEnvironment.InReview);
		this.m_SpecifiedCommercialBtn.SetActive(UserSession.CurrentEnvironment != ServerEnvironment.InReview);
		// With no items, the buy callback is not stored, but the popup
		// still opens empty.
		this.onClose = onClosePopup;
		if (items != null && items.Count != 0)
		{
			this.onBuy = onBuyItem;
			this.itemSprites = new Sprite[items.Count];
			// Waits for the sprite load so itemSprites is filled before any row is built.
			yield return this.LoadItemSprites(items);
			if (banners != null && banners.Count != 0)
			{
				// Only the first banner is shown. An empty list shows no banner.
				yield return this.LoadBanner(banners[0]);
			}
			// The pool is sized to items.Count, so pool[i] and items[i] line up index by index.
			ComponentPool<ShopItem> pool = new ComponentPool<ShopItem>(this.m_ShopItem, items.Count, this.m_ItemRoot.transform, false);
			for (int i = 0; i < pool.Count; i++)
			{
				pool[i].Init(i, items[i], this.itemSprites[i], new Action<uint, int, string>(this.OnBuyItem));
				this.shopItems.Add(pool[i]);
			}
			// "#,0" groups thousands, so a count of 12345 shows as "12,345".
			this.m_StoneCountLbl.text = UserSession.StoneCount.ToString("#,0");
		}
		// Activation comes after all loads, so the list is shown only once it is built.
		base.gameObject.SetActive(true);
		base.Open(title, new Action(this.ClosePopup));
	}

	private IEnumerator LoadItemSprites(List<ShopItem2> items)
	{
		// A single sprite is requested with the GameConfig.DefaultUintValue token and copied into
		// every item slot. If it is null, the slots stay null. The handle is stored either way so
		// it can be released later.
		yield return base.StartCoroutine(SpriteLoader.LoadSpriteByToken(GameConfig.DefaultUintValue, new Action<ulong, ResourceHandle, Sprite>((ulong handleId, ResourceHandle handle, Sprite sprite) =>
		{
			if (sprite != null)
			{
				for (int i = 0; i < items.Count; i++)
				{
					this.itemSprites[i] = sprite;
				}
			}
			this.itemSpriteHandles.Add(handleId);
		})));
	}

	private IEnumerator LoadBanner(ShopBanner banner)
	{
		yield return SpriteLoader.LoadSpriteByGuid(banner.ImageFileName, new Action<ulong, ResourceHandle, Sprite>(this.OnBannerLoaded));
	}

	/// <summary>
	/// Callback for the banner load, which keeps the handle for ReleaseBanner.
	/// </summary>
	private void OnBannerLoaded(ulong handleId, ResourceHandle handle, Sprite sprite)
	{
		ImageExtensions.SetSprite(this.m_BannerImg, sprite, false);
		this.bannerHandle = handleId;
	}

	/// <summary>
	/// Passed to every row. It stores the selection instead of calling onBuy directly, so the
	/// purchase callback fires only after the popup is destroyed.
	/// </summary>
	private void OnBuyItem(uint itemId, int itemValue, string itemKey)
	{
		SoundManager.PlaySE(2u, false);
		this.selectedItemId = itemId;
		this.selectedItemValue = itemValue;
		this.selectedItemKey = itemKey;
		this.closeAction = PopupShopList.CloseAction.Buy;
		this.Close();
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE(6u, false);
		this.closeAction = PopupShopList.CloseAction.Close;
		this.Close();
	}

	public void OnSpecifiedCommercialPopup()
	{
		// Turns screen fading on before handing over to the follow-up ShopManager popup.
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(2u, false);
		this.closeAction = PopupShopList.CloseAction.Specified;
		this.Close();
	}

	public void OnSettlementPopup()
	{
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(2u, false);
		this.closeAction = PopupShopList.CloseAction.Settlement;
		this.Close();
	}

	public void OnStoneBreakDownPopup()
	{
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(2u, false);
		this.closeAction = PopupShopList.CloseAction.StoneBreakDown;
		this.Close();
	}

	private void ReleaseBanner()
	{
		SpriteLoader.ReleaseResource(this.bannerHandle);
	}

	private void ReleaseItemSprites()
	{
		for (int i = 0; i < this.itemSpriteHandles.Count; i++)
		{
			SpriteLoader.ReleaseResource(this.itemSpriteHandles[i]);
		}
	}

	/// <summary>
	/// Runs the deferred action recorded in closeAction after base.OnDestroy, then releases the
	/// banner and item sprite handles.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		// onClose and onBuy may be null (onBuy is never set when there are no items), so both are
		// checked before the call.
		switch (this.closeAction)
		{
		case PopupShopList.CloseAction.Close:
			if (this.onClose != null)
			{
				this.onClose();
			}
			break;
		case PopupShopList.CloseAction.Buy:
			if (this.onBuy != null)
			{
				this.onBuy(this.selectedItemId, this.selectedItemValue, this.selectedItemKey);
			}
			break;
		case PopupShopList.CloseAction.Specified:
			ShopManager.SpecifiedCommercialPopup();
			break;
		case PopupShopList.CloseAction.Settlement:
			ShopManager.SettlementPopup();
			break;
		case PopupShopList.CloseAction.StoneBreakDown:
			ShopManager.StoneBreakDownPopup();
			break;
		}
		// Handles are released after the callbacks, whichever action was taken.
		this.ReleaseBanner();
		this.ReleaseItemSprites();
	}
}
