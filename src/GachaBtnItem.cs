/*
 * Sets up one gacha button from a GachaData row and handles its click. Init stores the click
 * callback and gacha name, picks the help label text by icon kind, and starts an asynchronous
 * sprite load for the price item. It then colours the button by the daily-limit flag and calls
 * SetModifyIcon, which fills the price label and shifts the labels and icon by digit count.
 * OnGachaClick reads the limit flag and name saved by Init. ItemResourceUnload releases whatever
 * handle the sprite-load callback last stored.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// ガチャのボタン用のクラス
/// </summary>
public class GachaBtnItem : MonoBehaviour
{
    // 消費アイテム、ゴールドによって背景画像を変える処理で必要
    private const string ITEM_IMAGE_NAME = "item_image_s_{0}";

    // ゴールドの時に使用するサイズ
    private const int COIN_ICON_IMAGE_SIZE = 12;

    // チケットの時 右に調整する
    private const int TICKET_ICON_ADJUSTMENT = 8;

    // チケット、ゴールド以外のアイテムの時 右にずらす
    private const int ITEM_ICON_ADJUSTMENT = 15;

    // ボタンの空き状況での色
    private const string GACHA_STATE_BUTTON_OPEN = "green";

    // ボタンの開いていない状況での色
    private const string GACHA_STATE_BUTTON_CLOSE = "gray";

    // ボタンの色を変更する際使用する文字列
    private const string COM_BUTTON_LARGE = "com_btn_l_{0}";

    // 桁数判定用
    private const int POS_INDEX_THRESHOLD_HUNDREDS = 100;
    private const int POS_INDEX_THRESHOLD_TENS = 10;
    private const int POS_INDEX_THRESHOLD_TENS_MAX = 99;
    private const int POS_INDEX_HUNDREDS = 3;
    private const int POS_INDEX_TENS = 2;
    private const int POS_INDEX_ONES = 1;

	#region SerializeField

    // ボタンの画像
    [SerializeField]
	private Image							m_GachaBtnImg = null;

	// ガチャ回せる回数上限ラベル切り替え用SwitchObj
	[SerializeField]
	private SwitchObject					m_OnceDayLimitLblSwitchObj = null;

	// ガチャの回数表示ラベル
	[SerializeField]
	private Text							m_GachaCountLbl = null;

	// ガチャを回した際に必要なアイテム数表示ラベル
	[SerializeField]
	private Text							m_GachaUseItemCountLbl = null;

	// ガチャを回した際に必要なアイテムの画像
	[SerializeField]
	private Image							m_ItemIconImg = null;

	// ガチャを回せる条件が満たされていない時に表示するテキスト
	[SerializeField]
	private Text							m_DiscriptionLbl = null;

	// ガチャの回数表示ラベルのオブジェクト
	[SerializeField]
	private GameObject						m_GachaCountLblObj = null;

	// ガチャを回した際に必要なアイテム数表示ラベルのオブジェクト
	[SerializeField]
	private GameObject						m_GachaUseItemCountLblObj= null;

	// アイテム数Help用ラベル
	[SerializeField]
	private Text							m_ItemUseCountHelpLbl = null;

	// CommonUIのUIAtlasを保存しておく
	[SerializeField]
	private UnityUIAtlas					m_CommonUIAtlas = null;

    // クーポンアイコン
    [SerializeField]
    private GameObject m_BillingIcon = null;


	#endregion
	// ガチャボタン押下時のデリゲート
	private Action							m_BtnDelegate = null;

    // 画像ハンドラ
    private ulong m_imgHandle = 0;

    // 1日の回数上限に達しているか
    private bool m_isOnceDayLimitGacha = false;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init(GachaData gachaRowData, int icon,Action callBack)
    {
        // デリゲート受け取る
        m_BtnDelegate = callBack;
        // Kept so OnGachaClick can name this gacha in the daily-limit popup.
        m_gachaName = gachaRowData.GachaName;
        // ボタンに表示するためのアイコンID
        string itemIdStr = string.Empty;

        // Only icon 3 and icon 2 get their own help text; every other value, including 5, falls to
        // the default.
        switch (icon)
        {

            case 3:

                // ガチャ消費アイテムIDをImageとして出す

                itemIdStr = TextLocalizer.GetText(TextKeys.GachaBtnCoin, string.Empty);

                break;

            case 2:
                itemIdStr = TextLocalizer.GetText(TextKeys.GachaBtnTicket, string.Empty);
                break;

            default:

                itemIdStr = TextLocalizer.GetText(TextKeys.GachaBtnItem, string.Empty);

                break;
        }
        // Icon 5 shows the billing icon while still using the default item help text.
        m_BillingIcon.SetActive(icon == 5);

        m_ItemUseCountHelpLbl.text = itemIdStr;
		// ガチャ消費アイテムIDをImageとして出す
		uint id = gachaRowData.PriceValue;
		// The price value doubles as the sprite key. The callback runs when the coroutine
		// finishes, so the icon sprite and m_imgHandle are set after Init returns, not during it.
		StartCoroutine(SpriteLoader.LoadSpriteByKey(id, (ownerHandle, type, tex) => 
			{
				ImageExtensions.SetSprite(m_ItemIconImg, tex, false);
				m_imgHandle = ownerHandle;
			}));


		// ガチャのアイコンが出せない時用の説明ラベル
		m_DiscriptionLbl.text = gachaRowData.Description;
		// 消費アイテム数を表示
		m_GachaCountLbl.text = gachaRowData.PrizeCount.ToString ();
		m_isOnceDayLimitGacha = gachaRowData.IsLimited;
		// A limited gacha yields "com_btn_l_gray"; an open one yields "com_btn_l_green".
		string colorName = m_isOnceDayLimitGacha ? GACHA_STATE_BUTTON_CLOSE : GACHA_STATE_BUTTON_OPEN;
		ImageExtensions.SetSprite (m_GachaBtnImg, m_CommonUIAtlas.GetSprite(string.Format (COM_BUTTON_LARGE, colorName)),false);
		m_OnceDayLimitLblSwitchObj.SwitchEnable = m_isOnceDayLimitGacha;
		// Runs last so the positions are reset and re-offset on every Init; it also writes the
		// price count label text.
		SetModifyIcon (gachaRowData);
	}

	/// <summary>
	/// ボタン押下
	/// </summary>
	public void OnGachaClick()
	{

        SoundManager.PlaySE(2u, false);
        // While the daily limit is reached, the callback is never invoked and only the popup
        // appears.
        if (m_isOnceDayLimitGacha)
        {
            GachaManager.ShowGachaOnceLimitPopup(m_gachaName);
        }
        else
        {
            // With a null callback, a click on an open gacha plays the sound and does nothing
            // else.
            if (m_BtnDelegate != null)
            {
                m_BtnDelegate();
            }
        }

	}


    // ガチャ名前保存用
    string m_gachaName = string.Empty;

	// 消費アイテムの位置調整
	private Vector3 m_posGachaCountLbl = Vector3.zero;
	private Vector3 m_posGachaUseItemCountLbl = Vector3.zero;
	private Vector3 m_posItemIcon = Vector3.zero;

	// 消費アイテム数に合わせて位置を調整する
	private void SetModifyIcon(GachaData gacharowData)
	{
		// どこに付けているか分からなくなったので位置を保存しておく
		if(m_posGachaCountLbl == Vector3.zero)
			m_posGachaCountLbl = m_GachaCountLblObj.transform.localPosition;
		// A stored Vector3.zero means the position has not been captured yet, so only the first
		// call reads the scene positions.
		if(m_posGachaUseItemCountLbl == Vector3.zero)
			m_posGachaUseItemCountLbl = m_GachaUseItemCountLblObj.transform.localPosition;
		if(m_posItemIcon == Vector3.zero)
			m_posItemIcon = m_ItemIconImg.transform.localPosition;

		// マスタから持ってきた値でローカル位置変更する前に、必ず保存しておいた位置に戻しておく。
		// 再利用させる時、一つ前の位置情報を持ってしまっているので、調整がおかしくなってしまう。
		m_GachaCountLblObj.transform.localPosition = m_posGachaCountLbl;
		m_GachaUseItemCountLblObj.transform.localPosition = m_posGachaUseItemCountLbl;
		m_ItemIconImg.transform.localPosition = m_posItemIcon;

		// Right after the reset, this index drives an offset of 12 units per extra digit.
		int posIndex = GetGachaModifyPosIndex(gacharowData.PrizeCount);
		// ガチャ回した時に減る数(左寄せになっているので、ガチャを回す回数ラベルの位置を調整する)
		Vector3 refPos = m_GachaCountLblObj.transform.localPosition;
		// For example, a PrizeCount of 10 gives index 2 and shifts the label 12 right. A count of
		// 150 gives index 3 and shifts it 24 right.
		refPos.x += (posIndex - 1) * 12;
		m_GachaCountLblObj.transform.localPosition = refPos;

		// アイテムの数( 消化アイテム数)
		m_GachaUseItemCountLbl.text = gacharowData.PriceCount.ToString();
		// ガチャを回した時に減る数表示のいちを調整する(必ず左寄せ)
		int itemViewIndex = GetGachaModifyPosIndex(gacharowData.PriceCount);
		Vector3 refPosItemListCount= m_GachaUseItemCountLblObj.transform.localPosition;
		// For example, a PriceCount of 250 gives index 3, so this label moves 16 right.
		refPosItemListCount.x += (itemViewIndex - 1) * 8;
		m_GachaUseItemCountLblObj.transform.localPosition = refPosItemListCount;
		// ガチャを回した時に消化するアイテムの位置を調整する
		Vector3 refPosItemIcon = m_ItemIconImg.transform.localPosition;
		// With the same index 3, the icon moves 30 left, opening space as the number grows.
		refPosItemIcon.x -= (itemViewIndex - 1) * ITEM_ICON_ADJUSTMENT;
		m_ItemIconImg.transform.localPosition = refPosItemIcon;
	}

	// 数値の桁数から整数で位置を返す
	private int GetGachaModifyPosIndex(int num)
	{
		// Any value of 100 or more, including very large ones, caps at index 3.
		if(num >= 100)
			return 3;
		if(num >= 10 && num <= 99)
			return 2;

		// Zero, negative counts and single digits return 1, which gives no offset.
		return 1;
	}

    /// <summary>
    /// リソース解放
    /// </summary>
    public void ItemResourceUnload()
    {
        // If this runs before the sprite load callback has fired, it releases the handle's initial
        // 0 or one stored earlier.
        SpriteLoader.ReleaseResource(m_imgHandle);
    }
}
