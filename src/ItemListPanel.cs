/*
 * Turns one item record and its master entry into display strings, then loads the item's icon
 * sprite as a coroutine. ItemId and Icon are set only inside the load callback, so SetItemData
 * must finish before ShowItemId releases the sprite resource for that id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// アイテムリスト表示データ
/// </summary>
public class ItemListPanel
{
	#region 定数
	private const string MST_STRING_OPTION = "option_itemlist_date_limit";		// 期限表示文言
	private const string MST_STRING_CROSS_OPTION = "option_itemlist_cross";		// 個数表示文言
    #endregion

	#region 変数プロパティ
    /// <summary>
    /// アイテムID
    /// </summary>
    public ulong ItemId { get; private set; }

    /// <summary>
    /// 見出し文言
    /// </summary>
    public string Title { get; private set; }

    /// <summary>
    /// アイテム名と個数の表示文言
    /// </summary>
    public string Subtitle { get; private set; }

    /// <summary>
    /// アイテム説明文言
    /// </summary>
    public string Detail { get; private set; }

    /// <summary>
    /// 期限表示文言
    /// </summary>
    public string Footer { get; private set; }

	/// <summary>
	/// アイテムアイコン画像
	/// </summary>
	public Sprite Icon { get; private set; }
    #endregion

	#region 公開メソッド
	/// <summary>
	/// アイテムリスト表示情報のセットを行う
	/// </summary>
	public IEnumerator SetItemData(MasterDataRecord4 record)
	{
        Title = record.MstItemId.ToString();

        // マスターデータ取得
        var itemMst = MasterTable<ItemMaster>.FindById(record.MstItemId.ToString());
        // Joins the item name, the localized text for MST_STRING_CROSS_OPTION and the count; a
        // count of 3 ends the string with "3".
        Subtitle = string.Concat(itemMst.ItemName, TextLocalizer.GetText(MST_STRING_CROSS_OPTION, string.Empty), record.ItemCount);
        Detail = itemMst.Description;
        // The localized text is the format string, with LimitTimeColor as argument 0 and LimitTime
        // as argument 1.
        Footer = string.Format(TextLocalizer.GetText(MST_STRING_OPTION, string.Empty), record.LimitTimeColor, record.LimitTime);

		// アイコン画像の読み込みおよびセット
        yield return SpriteLoader.LoadSpriteByToken(record.MstItemId, (id, handle, sprite) =>
        {
            // The id comes from the loader callback, so ItemId keeps its default until the load
            // calls back.
            ItemId = id;
            Icon = sprite;
        });
	}

	/// <summary>
	/// アイコン画像のリソースを解放する
	/// </summary>
	public void ShowItemId()
	{
        // If the load has not called back yet, ItemId still holds its default value.
        SpriteLoader.ReleaseResource(ItemId);
	}
	#endregion
}
