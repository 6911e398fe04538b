/*
 * Holds one card definition from master data, plus the table-level code that loads and searches
 * those definitions. Each instance is built from one deserialized JSON object: the constructor
 * binds that row, reads every column through ReadField, and forces the attack type into a fixed
 * set. ParseRows and its variants turn a JSON array string into instances and add each one to
 * RowsById, keyed by its card id as a decimal string. The FindByCharaId methods then scan that
 * shared collection for the cards of one character. After loading, most members only read the
 * fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

/// <summary>
/// Table and RowsById are not declared here, so they come from the MasterTable base. Instances act
/// both as rows and, through the overridden parse methods, as the loader that fills RowsById.
/// </summary>
public class CardMaster : MasterTable<CardMaster>
{

	private uint cardId;

	private uint cardNo;

	private uint charaId;

	private int cardRare;

	private uint evolutionCardId;

	private int elementId;

	private string cardNickname;

	private string cardName;

	private string cardDescription;

	private uint cardSkillId;

	private int selfSaleCount;

	/// <summary>
	/// Holds one int per comma-separated entry of the sale_item_count column. It stays null on
	/// instances made with the parameterless constructor.
	/// </summary>
	private List<int> saleItemCounts;

	private float cardEyePos;

	private string cardSkillName;

	private uint skillEffectId;

	private int hp;

	private int speed;

	private int attack;

	private int defense;

	/// <summary>
	/// The row constructor only ever leaves 1, 2, 3, 11 or 21 here.
	/// </summary>
	private uint attackType;

	private int evolutionType;


	/// <summary>
	/// Unlike most properties here, CardRare and CardId have public setters, so callers can change
	/// them after the row is loaded.
	/// </summary>
	public int CardRare
	{
		get { return cardRare; }
		set { cardRare = value; }
	}

	public uint CharaId
	{
		get { return charaId; }
		private set { charaId = value; }
	}

	/// <summary>
	/// Implicit numbering continues from the last explicit value. The members are Slash01=1,
	/// Slash02=2, Slash03=3, Slash10=10, Claw01=11, Claw10=20, Strike01=21 and Strike10=30.
	/// </summary>
	public enum AttackKind
	{
		Slash01 = 1,
		Slash02,
		Slash03,

		Slash10 = 10,
		Claw01,
		Claw10 = 20,
		Strike01,
	
		Strike10 = 30
	}

	public uint EvolutionCardId
	{
		get { return evolutionCardId; }
		private set { evolutionCardId = value; }
	}

	public uint AttackType
	{
		get { return attackType; }
		private set { attackType = value; }
	}

	/// <summary>
	/// Like the other Get, Read, Peek and Fetch methods in this class, this returns the backing
	/// field as it is. It shares its value with the matching property and has no side effects.
	/// </summary>
	public int GetEvolutionType()
	{
		return evolutionType;
	}

	public uint GetEvolutionCardId()
	{
		return evolutionCardId;
	}

	/// <summary>
	/// Bind must run before any ReadField call, because every field below is read from
	/// the row it receives.
	/// </summary>
	public CardMaster( object data )
	{
		Bind( data );
		CardId = ReadField<uint>( "mst_card_id" );
		CardNo = ReadField<uint>( "card_no" );
		CharaId = ReadField<uint>( "mst_chara_id" );
		CardRare = ReadField<int>( "card_rare" );
		EvolutionCardId = ReadField<uint>( "evolution_card_id" );
		ElementId = ReadField<int>( "element_id" );
		CardNickname = ReadField<string>( "card_nickname" );
		CardName = ReadField<string>( "card_name" );
		CardDescription = ReadField<string>( "card_description" );
		CardSkillId = ReadField<uint>( "mst_card_skill_id" );
		SelfSaleCount = ReadField<int>( "self_sale_count" );
		// sale_item_count is read as a string and split into ints at the commas, not read as a
		// JSON array.
		SaleItemCounts = ParseOffsetIntsComma( "sale_item_count" );
		CardEyePos = ReadField<float>( "card_eye_pos" );
		CardSkillName = ReadField<string>( "card_skill_name" );
		SkillEffectId = ReadField<uint>( "mst_skill_effect_id" );
		Hp = ReadField<int>( "hp" );
		Speed = ReadField<int>( "spd" );
		Attack = ReadField<int>( "atk" );
		Defense = ReadField<int>( "def" );
		AttackType = ReadField<uint>( "atk_type" );
		EvolutionType = ReadField<int>( "evolution_type" );

		// These ids match Slash01, Slash02, Slash03, Claw01 and Strike01. Any other atk_type
		// value, including 10, 20 and 30, becomes 1. For example, a row with atk_type 20 ends up
		// with AttackType 1.
		uint[] typelist = new uint[] { 1, 2, 3, 11, 21 };
		List<uint> typelis2 = new List<uint>(typelist);

		if(!typelis2.Contains(AttackType))
		{
			AttackType = 1;
		}
	}

	public int GetSpeed()
	{
		return speed;
	}

	public int GetAttack()
	{
		return attack;
	}

	public uint GetSkillEffectId()
	{
		return skillEffectId;
	}

	public float CardEyePos
	{
		get { return cardEyePos; }
		private set { cardEyePos = value; }
	}

	public string CardDescription
	{
		get { return cardDescription; }
		private set { cardDescription = value; }
	}

	public uint ReadSkillEffectId()
	{
		return skillEffectId;
	}

	/// <summary>
	/// Builds an empty card with zero ids and empty strings. EvolutionCardId, SelfSaleCount, the
	/// stats and EvolutionType keep their field defaults, so SaleItemCounts is null. Nothing is
	/// bound, so no ReadField call would have a row to read.
	/// </summary>
	public CardMaster()
	{
		CardId = 0;
		CardNo = 0;
		CharaId = 0;
		CardRare = 0;
		ElementId = 0;
		CardNickname = string.Empty;
		CardName = string.Empty;
		CardDescription = string.Empty;
		CardSkillId = 0;
		CardEyePos = 0.0f;
		CardSkillName = string.Empty;
		SkillEffectId = 0;
	}

	/// <summary>
	/// With nickname "A" and name "B", this returns "[A]B". A null or empty nickname returns
	/// CardName alone.
	/// </summary>
	public string GetDisplayName()
	{
		if( string.IsNullOrEmpty( CardNickname ) ) {
			return CardName;
		}
		
		return string.Format( "[{0}]{1}", CardNickname, CardName );
	}

	public int Hp
	{
		get { return hp; }
		private set { hp = value; }
	}

	public uint PeekSkillEffectId()
	{
		return skillEffectId;
	}

	/// <summary>
	/// Copies the values of the shared table into a list and checks each one, so every call costs a
	/// full pass over all loaded cards. It returns a new list. If no card matches, the list is
	/// empty.
	/// </summary>
	public static List<CardMaster> FindByCharaId( uint charaId )
	{
		List<CardMaster> result = new List<CardMaster>();
		List<CardMaster> all = new List<CardMaster>( Table.RowsById.Values );

		for( int i = 0; i < all.Count; ++i ) {

			if( all[i].CharaId == charaId ) {
		
				result.Add( all[i] );
			}
		}

		result.Sort( (CardMaster left, CardMaster right) => (int)(left.CardId - right.CardId) );
		return result;
	}

	public int Defense
	{
		get { return defense; }
		private set { defense = value; }
	}

	public int ReadEvolutionType()
	{
		return evolutionType;
	}

	public int GetElementId()
	{
		return elementId;
	}

	/// <summary>
	/// Selects the same cards as FindByCharaId, but reads the ids through the accessor methods
	/// instead of the properties. Both read the same fields.
	/// </summary>
	public static List<CardMaster> FindByCharaIdAll( uint charaId )
	{
		List<CardMaster> result = new List<CardMaster>();
		List<CardMaster> all = new List<CardMaster>( Table.RowsById.Values );

		for( int i = 0; i < all.Count; ++i ) {

			if( all[i].GetCharaId() == charaId ) {
			
				result.Add( all[i] );
			}
		}

		result.Sort( (CardMaster left, CardMaster right) => (int)(left.GetCardIdRaw() - right.ReadCardId()) );
		return result;
	}

	public uint GetCardNo()
	{
		return cardNo;
	}

	public uint GetCharaId()
	{
		return charaId;
	}

	public string GetCardSkillName()
	{
		return cardSkillName;
	}

	public int ElementId
	{
		get { return elementId; }
		private set { elementId = value; }
	}

	public uint GetCardId()
	{
		return cardId;
	}

	public List<int> SaleItemCounts
	{
		get { return saleItemCounts; }
		private set { saleItemCounts = value; }
	}

	public uint ReadEvolutionCardId()
	{
		return evolutionCardId;
	}

	public uint PeekEvolutionCardId()
	{
		return evolutionCardId;
	}

	public int Speed
	{
		get { return speed; }
		private set { speed = value; }
	}

	public string ReadCardSkillName()
	{
		return cardSkillName;
	}

	public int ReadSpeed()
	{
		return speed;
	}

	public uint GetSkillEffectIdRaw()
	{
		return skillEffectId;
	}

	public uint GetSkillEffectIdCopy()
	{
		return skillEffectId;
	}

	public int EvolutionType
	{
		get { return evolutionType; }
		private set { evolutionType = value; }
	}

	public string CardNickname
	{
		get { return cardNickname; }
		private set { cardNickname = value; }
	}

	public int SelfSaleCount
	{
		get { return selfSaleCount; }
		private set { selfSaleCount = value; }
	}

	public int ReadElementId()
	{
		return elementId;
	}

	/// <summary>
	/// Treats the first element of the JSON array as a header and skips it. Every element from
	/// index 1 on becomes a row. The top-level JSON must be an array, otherwise the cast yields
	/// null and reading Count throws.
	/// </summary>
	protected virtual bool ParseCardListSkipHeader( string json )
	{
		List<object> result = Json.Deserialize( json ) as List<object>;

		for( int i = 1; i < result.Count; ++i ) {
		
			object entry = result[i];
			CardMaster card = new CardMaster( entry );

			// The key is the decimal string of the card id. Two rows with the same id collide on
			// the same key.
			RowsById.Add( card.ReadCardId().ToString(), card );
		}

		return true;
	}

	public string CardSkillName
	{
		get { return cardSkillName; }
		private set { cardSkillName = value; }
	}

	public int GetCardRare()
	{
	    return cardRare;
	}

	public uint GetCardSkillId()
	{
		return cardSkillId;
	}

	public int GetHp()
	{
		return hp;
	}

	public uint CardId
	{
		get { return cardId; }
		set { cardId = value; }
	}

	public int ReadElementIdRaw()
	{
		return elementId;
	}

	public int GetDefense()
	{
		return defense;
	}

	public int PeekElementId()
	{
		return elementId;
	}

	public uint PeekEvolutionCardIdRaw()
	{
		return evolutionCardId;
	}

	public string CardName
	{
		get { return cardName; }
		private set { cardName = value; }
	}

	public int ReadAttack()
	{
		return attack;
	}

	public uint GetSkillEffectIdCopy2()
	{
		return skillEffectId;
	}

	public int ReadHp()
	{
		return hp;
	}

	public uint PeekSkillEffectIdRaw()
	{
		return skillEffectId;
	}

	public uint GetCharaIdRaw()
	{
		return charaId;
	}

	public uint GetCardIdRaw()
	{
		return cardId;
	}

	/// <summary>
	/// Expects the JSON to be an array of row objects and turns every element, from index 0 on,
	/// into a CardMaster. If the top-level value is not an array, the cast gives null and the loop
	/// throws.
	/// </summary>
	protected override bool ParseRows( string json )
	{
		List<object> result = Json.Deserialize( json ) as List<object>;

		for( int i = 0; i < result.Count; ++i ) {
		
			object entry = result[i];
			CardMaster card = new CardMaster( entry );

			RowsById.Add( card.CardId.ToString(), card );
		}

		return true;
	}

	/// <summary>
	/// Puts every table name under the card folder, so "list" becomes "card/list".
	/// </summary>
	protected override string GetTablePath( string name )
	{
		return "card/" + name;
	}

	public uint FetchSkillEffectId()
	{
		return skillEffectId;
	}

	public string GetCardName()
	{
		return cardName;
	}

	public uint GetCardSkillIdRaw()
	{
		return cardSkillId;
	}

	public uint FetchEvolutionCardId()
	{
		return evolutionCardId;
	}

	/// <summary>
	/// The loop starts at index 1, so the first value copied out of the table is never checked,
	/// whatever its character id.
	/// </summary>
	public static List<CardMaster> FindByCharaIdSkipFirst( uint charaId )
	{
		List<CardMaster> result = new List<CardMaster>();
		List<CardMaster> all = new List<CardMaster>( Table.RowsById.Values );

		for( int i = 1; i < all.Count; ++i ) {
	
			if( all[i].GetCharaId() == charaId ) {
			
				result.Add( all[i] );
			}
		}

		result.Sort( (left, right) => (int)(left.CardId - right.CardId) );
		return result;
	}

	/// <summary>
	/// Loads every element the same way as ParseRows, but always returns false once all rows are
	/// added.
	/// </summary>
	protected virtual bool ParseCardListUnflagged( string json )
	{
		List<object> result = Json.Deserialize( json ) as List<object>;

		for( int i = 0; i < result.Count; ++i ) {
		
			object entry = result[i];
			CardMaster card = new CardMaster( entry );

			RowsById.Add( card.GetCardIdRaw().ToString(), card );
		}

		return false;
	}

	public uint CardSkillId
	{
		get { return cardSkillId; }
		private set { cardSkillId = value; }
	}

	public uint SkillEffectId
	{
		get { return skillEffectId; }
		private set { skillEffectId = value; }
	}

	/// <summary>
	/// Identical to ParseRows, except that it gets the key through GetCardId.
	/// </summary>
	protected virtual bool ParseCardListByCardId( string json )
	{
		List<object> result = Json.Deserialize( json ) as List<object>;

		for( int i = 0; i < result.Count; ++i ) {
		
			object entry = result[i];
			CardMaster card = new CardMaster( entry );

			RowsById.Add( card.GetCardId().ToString(), card );
		}

		return true;
	}

	public int GetAttackRaw()
	{
		return attack;
	}

	public uint FetchSkillEffectIdRaw()
	{
		return skillEffectId;
	}

	public List<int> GetSaleItemCounts()
	{
		return saleItemCounts;
	}

	public string GetCardNickname()
	{
		return cardNickname;
	}

	public uint ReadCardId()
	{
		return cardId;
	}

	public static List<CardMaster> FindByCharaIdSorted( uint charaId )
	{
		List<CardMaster> result = new List<CardMaster>();
		List<CardMaster> all = new List<CardMaster>( Table.RowsById.Values );

		for( int i = 0; i < all.Count; ++i ) {
	
			if( all[i].CharaId == charaId ) {
			
				result.Add( all[i] );
			}
		}

		result.Sort( (left, right) => (int)(left.CardId - right.CardId) );
		return result;
	}

	public int Attack
	{
		get { return attack; }
		private set { attack = value; }
	}

	/// <summary>
	/// Prefixes the name with a fixed text: "x" becomes " s (x".
	/// </summary>
	protected virtual string FormatLabel( string name )
	{
		return " s (" + name;
	}

	public uint GetEvolutionCardIdCopy()
	{
		return evolutionCardId;
	}
	
	public uint GetEvolutionCardIdRaw()
	{
		return evolutionCardId;
	}

	public string ReadCardName()
	{
		return cardName;
	}

	public uint CardNo
	{
		get { return cardNo; }
		private set { cardNo = value; }
	}

	public uint ReadAttackType()
	{
		return attackType;
	}

	public string ReadCardNickname()
	{
		return cardNickname;
	}
};
