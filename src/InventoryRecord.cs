using UnityEngine;
using System.Collections.Generic; //追加

/// <summary>
/// アイテムボックス
/// </summary>

public class InventoryRecord : SettingsReader
{
    /// <summary>
	/// アイテムID
	/// </summary>
    public enum MaterialKind {
        /// <summary>
        /// These numeric values must match the item codes the server sends; renumbering or
        /// reordering breaks the mapping.
        /// </summary>
        Stone = 1, // 石 ここで定義されているものはサーバー側と値を合わせること
        PayStone = 2,    // 有償石
        Key = 3,         // フレンドポイント
        GachaPoint = 4,  // ガチャポイント
        /// <summary>
        /// Elemental crystals start at 10, leaving 5 to 9 unused between the currencies and the
        /// crystals.
        /// </summary>
        MagicQuarts1 = 10,	// 魔法石（火属性）
        MagicQuarts2 = 11,	// 魔法石（水属性）
        MagicQuarts3 = 12,	// 魔法石（風属性）
        MagicQuarts4 = 13,	// 魔法石（土属性）
    }

    /// <summary>
    /// ボックスID
    /// </summary>
    public uint Id { get; private set; }

    /// <summary>
    /// ユーザーID
    /// </summary>
    public uint UserId { get; private set; }

    /// <summary>
    /// アイテムID
    /// </summary>
    public uint MstItemId { get; private set; }

    /// <summary>
    /// 所持数
    /// </summary>
    public int Count { get; private set; }

    public override void Bind(object IKBIJCEGAAI)
    {
        // The base call runs first so the source object is in place before the fields below are
        // read from it.
        base.Bind(IKBIJCEGAAI);
        // ボックスID
        Id = this.ReadValue<uint>("id");

        // ユーザーID
        UserId = this.ReadValue<uint>("user_id");

        // アイテムID
        MstItemId = this.ReadValue<uint>("mst_item_id");

        // 所持数
        Count = this.ReadValue<int>("count");
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public InventoryRecord()
    {
    }

    /// <summary>
    /// Reading is left to the base constructor; this adds no field assignments of its own.
    /// </summary>
    public InventoryRecord(object IKBIJCEGAAI) : base(IKBIJCEGAAI)
    {
    }
}
