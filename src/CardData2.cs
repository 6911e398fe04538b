/*
 * Holds one row of a card level table read from JSON: a level id, a level, a rarity and a total
 * experience, each a uint. ParseRows turns JSON array text into one CardData2 per element, each
 * built by the object constructor, and files it in RowsById under its level id as a string.
 * GetTablePath puts the table under the card/ path. The four fields are set only in the
 * constructors, through private setters, and each Get* method just returns one of them unchanged.
 */
using System.Collections.Generic;
using MiniJSON;

public class CardData2 : MasterTable<CardData2>
{
	private uint cardLevelId;
	private uint level;
	private uint rarity;
	private uint totalExp;

	public CardData2()
	{
		// A row built this way has all four values at zero.
		CardLevelId = 0 ;
		Level = 0 ;
		Rarity = 0 ;
		TotalExp = 0 ;
	}
	
	public CardData2(object IKBIJCEGAAI)
	{
		// The row object goes to Bind before the reads. Each ReadField call then takes one column
		// by its JSON key and converts it to uint.
		Bind( IKBIJCEGAAI );
		CardLevelId = ReadField<uint>( "mst_card_level_id" );
		Level = ReadField<uint>( "card_lv" );
		Rarity = ReadField<uint>( "card_rare" );
		TotalExp = ReadField<uint>( "total_exp" );
	}
	
	public uint CardLevelId {
		get {
			return cardLevelId;
		}
		private set {
			cardLevelId = value;
		}
	}
	
	public uint TotalExp {
		get {
			return totalExp;
		}
		private set {
			totalExp = value;
		}
	}
	
	/// <summary>
	/// Despite its name, this returns the stored level, not a sum. Like every other Get* method in
	/// this class, it is a plain alias for one of the four fields.
	/// </summary>
	public uint GetLevelTotal() {
		return level;
	}
	
	public uint GetRarityValue() {
		return rarity;
	}
	
	public uint GetLevelSource() {
		return level;
	}
	
	public uint GetRarityCurrent() {
		return rarity;
	}
	
	public uint GetCardLevelIdReading() {
		return cardLevelId;
	}
	
	public uint GetCardLevelIdStored() {
		return cardLevelId;
	}
	
	public uint GetLevelBase() {
		return level;
	}
	
	public uint GetLevelStored() {
		return level;
	}
	
	public uint GetRarityFinal() {
		return rarity;
	}
	
	public uint GetLevelHeld() {
		return level;
	}
	
	public uint GetLevelSnapshot() {
		return level;
	}
	
	public uint GetLevelCopy() {
		return level;
	}
	
	public uint GetLevelPending() {
		return level;
	}
	
	protected override bool ParseRows(string FCJHKPMMEMB)
	{
		// The whole text is expected to be a JSON array. Each element becomes one row.
		List<object> RMKFNHMNCDM = MiniJSON.Json.Deserialize(FCJHKPMMEMB) as List<object>;
		for (int i = 0; i < RMKFNHMNCDM.Count; i++)
		{
			object IKBIJCEGAAI = RMKFNHMNCDM[i];
			CardData2 EKBFJOPJMOG = new CardData2( IKBIJCEGAAI );
			// The key is the decimal text of the id, so a row with mst_card_level_id 12 is stored
			// under "12".
			RowsById.Add( EKBFJOPJMOG.CardLevelId .ToString (), EKBFJOPJMOG );
		}
		
		return true;
	}
	
	public uint GetRarityRecorded() {
		return rarity;
	}
	
	public uint GetTotalExpCurrent() {
		return totalExp;
	}
	
	public uint Rarity {
		get {
			return rarity;
		}
		private set {
			rarity = value;
		}
	}
	
	public uint GetTotalExpValue() {
		return totalExp;
	}
	
	public uint GetCardLevelIdHeld() {
		return cardLevelId;
	}
	
	public uint GetLevelCurrent() {
		return level;
	}
	
	public uint GetCardLevelIdAmount() {
		return cardLevelId;
	}
	
	public uint GetCardLevelIdSaved() {
		return cardLevelId;
	}
	
	public uint GetCardLevelIdCurrent() {
		return cardLevelId;
	}
	
	public uint GetRarityStored() {
		return rarity;
	}
	
	public uint GetTotalExpHeld() {
		return totalExp;
	}
	
	protected override string GetTablePath(string OMBIPHBFINP)
	{
		// For example, "level" becomes "card/level".
		return "card/" + OMBIPHBFINP ;
	}
	
	/// <summary>
	/// Level holds the card_lv column. Every Get*Level method returns this same value.
	/// </summary>
	public uint Level {
		get {
			return level;
		}
		private set {
			level = value;
		}
	}
	
	public uint GetTotalExpSaved() {
		return totalExp;
	}
	
	public uint GetTotalExpFinal() {
		return totalExp;
	}
	
	public uint GetLevelCount() {
		return level;
	}
	
	public uint GetLevelRaw() {
		return level;
	}
	
	public uint GetRarityAmount() {
		return rarity;
	}
	
	public uint GetLevelValue() {
		return level;
	}
	
	public uint GetTotalExpRecorded() {
		return totalExp;
	}
	
	public uint GetTotalExpBase() {
		return totalExp;
	}
	
	public uint GetRarityPending() {
		return rarity;
	}
	
	public uint GetLevelReading() {
		return level;
	}
	
	public uint GetLevelRecorded() {
		return level;
	}
	
	public uint GetTotalExpReading() {
		return totalExp;
	}
	
	public uint GetTotalExpPending() {
		return totalExp;
	}
	
	public uint GetTotalExpAmount() {
		return totalExp;
	}
	
	public uint GetLevelFinal() {
		return level;
	}
	
	public uint GetCardLevelIdRecorded() {
		return cardLevelId;
	}
	
	public uint GetLevelAmount() {
		return level;
	}
	
	public uint GetCardLevelIdValue() {
		return cardLevelId;
	}
	
	public uint GetTotalExpStored() {
		return totalExp;
	}
	
	public uint GetRarityReading() {
		return rarity;
	}
	
	public uint GetLevelSaved() {
		return level;
	}
	
	public uint GetCardLevelIdPending() {
		return cardLevelId;
	}
	
	public uint GetCardLevelIdFinal() {
		return cardLevelId;
	}
	
	/// <summary>
	/// This is the last alias and returns the same value as Level.
	/// </summary>
	public uint GetLevelMeasure() {
		return level;
	}
}
