/*
 * Fills one shop row's UI from a ShopItem2 record and reports the item back when the row is
 * bought. Init must run first: it caches the item id, purchase status and product code, sets the
 * labels, outline colour and which parts are visible, and stores the callback. OnBuyItem later
 * passes those cached values to that callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour {
    
    [SerializeField]
    private Image m_ItemImg; // Itemの画像
    [SerializeField]
    private Text m_ItemNameLbl; // Item名
    [SerializeField]
    private GameObject m_ItemCampaignObj; // アイテムキャンペーン中オブジェクト
    [SerializeField]
    private Text m_ItemCampaignDispLbl; // アイテムキャンペーン中表示
    [SerializeField]
    private Text m_ItemValLbl; // アイテム価格
    [SerializeField]
    private Text m_ItemBonusCountLbl; // Itemアイテム個数ラベル
    [SerializeField]
    private CircleOutline m_ItemValOutLine;
    
    
    
    private static readonly Color32 CAMPAIGN_BASE_COLOR = new Color32(246, 156, 0, 255);
    private static readonly Color32 CAMPAIGN_BASE_COLOR2 = new Color32(0, 209, 39, 255);
    private const string SHOP_ITEM_PRICE_FORMAT = "{0:#,#}<size=24>円</size>";
    
    private System.Action<uint, int, string> m_OnSelectItemDelegate;
    private uint PRODUCT_ID;
    private string m_ProductCode;
    private int m_ProductBodyKind;

    public void Init(int listindex, ShopItem2 participant, Sprite IconSprite, System.Action<uint,int,string> onSelectItemDelegate)
    {
        PRODUCT_ID = participant.ItemId;
        m_ProductCode = participant.ProductId;
        // The status enum is cached as its int value because the callback takes an int.
        m_ProductBodyKind = (int)participant.PurchaseStatus;

        ImageExtensions.SetSprite(m_ItemImg, IconSprite, false);
        m_ItemNameLbl.text = participant.ShopName;
        // Orange is the default outline, and a non-empty ribbon text switches it to green below,
        // so calling Init again without ribbon text turns it back to orange.
        m_ItemValOutLine.SetColor(CAMPAIGN_BASE_COLOR);


        if (!string.IsNullOrEmpty(participant.RibbonText))
        {
            m_ItemCampaignObj.SetActive(true);
            m_ItemCampaignDispLbl.text = participant.RibbonText; // キャンペーン期間中表示テキストを設定
            m_ItemValOutLine.SetColor(CAMPAIGN_BASE_COLOR2);
        }
        else
        {
            m_ItemCampaignObj.SetActive(false); // キャンペーン期間じゃないのでキャンペーンオブジェを表示しない
        }

        if(!string.IsNullOrEmpty(participant.ShopSubName))
        {
            m_ItemBonusCountLbl.gameObject.SetActive(true); // ボーナスの時はテキストを表示する
            m_ItemBonusCountLbl.text = participant.ShopSubName;
        }
        else
        {
            m_ItemBonusCountLbl.gameObject.SetActive(false); // 通常文字列を表示させる
        }
        // "#,#" groups thousands with the current culture's separator: a price of 1200 gives
        // "1,200" followed by a smaller 円, while 0 gives only the suffix.
        m_ItemValLbl.text = string.Format(SHOP_ITEM_PRICE_FORMAT, participant.Price);
        m_OnSelectItemDelegate = onSelectItemDelegate;
    }

    public void OnBuyItem()
    {
        // Before Init the delegate is null, so a press then does nothing.
        if (m_OnSelectItemDelegate != null)
        {
            m_OnSelectItemDelegate(PRODUCT_ID, m_ProductBodyKind, m_ProductCode);
        }
    }
}
