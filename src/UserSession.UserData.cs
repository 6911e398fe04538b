using System;
using System.Collections.Generic;
using UnityEngine;

public partial class UserSession
{
	// The user's data from the server: BP and SP with their recovery, stones, items, cards, decks
	// and the main stories. The events tell the header (CommonUI) to redraw.

	public static event Action OnStatusChanged;
	public static event Action OnCountsChanged;
	public static event Action OnStoneChanged;

	#region BP and SP

	/// <summary>Recovery interval used until the server sends its own, in seconds.</summary>
	private const int DefaultRecoveryInterval = 300;

	private static int s_Bp;
	private static int s_MaxBp;
	private static int s_BpCarry;
	private static int s_BpInterval = DefaultRecoveryInterval;
	private static int s_Sp;
	private static int s_MaxSp;
	private static int s_SpCarry;
	private static int s_SpInterval = DefaultRecoveryInterval;

	/// <summary>Current BP (battle points).</summary>
	public static int CurrentBp { get { return s_Bp; } set { s_Bp = value; } }
	public static int BP { get { return s_Bp; } set { s_Bp = value; } }
	public static int CurrentBP { get { return s_Bp; } set { s_Bp = value; } }
	public static int BattlePoint { get { return s_Bp; } set { s_Bp = value; } }

	public static int MaxBp { get { return s_MaxBp; } set { s_MaxBp = value; } }
	public static int BPMax { get { return s_MaxBp; } set { s_MaxBp = value; } }
	public static int MaxBP { get { return s_MaxBp; } set { s_MaxBp = value; } }
	public static int MaxBattlePoint { get { return s_MaxBp; } set { s_MaxBp = value; } }

	/// <summary>Seconds already counted toward the next BP.</summary>
	public static int BpCarrySeconds { get { return s_BpCarry; } set { s_BpCarry = value; } }
	public static int BPTimeSecond { get { return s_BpCarry; } set { s_BpCarry = value; } }

	/// <summary>Seconds per recovered BP.</summary>
	public static int BpRecoveryInterval { get { return s_BpInterval; } set { s_BpInterval = value; } }
	public static int BPRechargeTime { get { return s_BpInterval; } set { s_BpInterval = value; } }

	/// <summary>Current SP (stamina).</summary>
	public static int CurrentSp { get { return s_Sp; } set { s_Sp = value; } }
	public static int SP { get { return s_Sp; } set { s_Sp = value; } }
	public static int CurrentSP { get { return s_Sp; } set { s_Sp = value; } }
	public static int Stamina { get { return s_Sp; } set { s_Sp = value; } }

	public static int GetCurrentSp()
	{
		return s_Sp;
	}

	public static int MaxSp { get { return s_MaxSp; } set { s_MaxSp = value; } }
	public static int SPMax { get { return s_MaxSp; } set { s_MaxSp = value; } }
	public static int MaxSP { get { return s_MaxSp; } set { s_MaxSp = value; } }

	public static int SpCarrySeconds { get { return s_SpCarry; } set { s_SpCarry = value; } }
	public static int SPTimeSecond { get { return s_SpCarry; } set { s_SpCarry = value; } }

	public static int SpRecoveryInterval { get { return s_SpInterval; } set { s_SpInterval = value; } }
	public static int SPRechargeTime { get { return s_SpInterval; } set { s_SpInterval = value; } }

	/// <summary>While set, battles take no BP (a free-battle campaign).</summary>
	public static bool IsCostFree { get; set; }

	/// <summary>While set, cooperative battles take no SP.</summary>
	public static bool IsStaminaFree { get; set; }

	/// <summary>Set while the selected stage is a free battle.</summary>
	public static bool IsFreeBattle { get; set; }

	/// <summary>
	/// While set, a pause schedules no BP- or SP-full reminder (LocalPushManager). The options' notice
	/// switches are not this: they set LocalPushManager's flag bits (UpdateFlag).
	/// </summary>
	public static bool GKNKAFOMCAC { get; set; }

	#endregion

	#region user record

	/// <summary>
	/// Takes the user's record from a server answer ("userData"); the record itself has already
	/// set the ids and names (ServerDataRecord.SyncSession).
	/// </summary>
	public static void NNCKMACKODO(ServerDataRecord record)
	{
		if (record == null)
		{
			return;
		}
		s_MaxBp = record.UserMaxBp;
		s_Bp = record.UserBp;
		s_BpCarry = record.UserBpTime;
		if (record.BpRecoverTime > 0)
		{
			s_BpInterval = record.BpRecoverTime;
		}
		s_MaxSp = record.UserMaxSp;
		s_Sp = record.UserSp;
		s_SpCarry = record.UserSpTime;
		if (record.SpRecoverTime > 0)
		{
			s_SpInterval = record.SpRecoverTime;
		}
		MaxFollowerCount = record.UserMaxFollower;
		if (record.UserMaxFollow > 0)
		{
			MaxFollowCount = record.UserMaxFollow;
		}
		if (!string.IsNullOrEmpty(record.LoginHash))
		{
			LoginHash = record.LoginHash;
		}
		if (OnStatusChanged != null)
		{
			OnStatusChanged();
		}
	}

	/// <summary>How many users the player may follow.</summary>
	public static int MaxFollowCount { get; set; }

	/// <summary>How many followers the player may have.</summary>
	public static int MaxFollowerCount { get; set; }

	public static int FollowLimit { get { return MaxFollowCount; } }
	public static int FollowMax { get { return MaxFollowCount; } }
	public static int FriendNumberMax { get { return MaxFollowCount; } }
	public static int FollowerLimit { get { return MaxFollowerCount; } }
	public static int FollowerMax { get { return MaxFollowerCount; } }
	public static int FollowNumberMax { get { return MaxFollowerCount; } }

	public static int GetFollowLimit() { return MaxFollowCount; }
	public static int GetMaxFollowCount() { return MaxFollowCount; }
	public static int GetFollowNumberLimit() { return MaxFollowCount; }

	#endregion

	#region stones and items

	/// <summary>Stones given for free.</summary>
	public static int FreeStoneCount { get; private set; }

	/// <summary>Stones bought.</summary>
	public static int PaidStoneCount { get; private set; }

	/// <summary>All stones (free and bought).</summary>
	public static int StoneCount { get { return FreeStoneCount + PaidStoneCount; } }
	public static int CubeCount { get { return StoneCount; } }

	/// <summary>Stones the player holds for continuing a lost battle.</summary>
	public static int s_UserStoneHeal;

	/// <summary>Sets the bought stones ("paymentStoneCount").</summary>
	public static void DHOCAIJGKEE(int count)
	{
		PaidStoneCount = count;
		if (OnStoneChanged != null)
		{
			OnStoneChanged();
		}
	}

	/// <summary>Sets the free stones ("freeStoneCount").</summary>
	public static void IMEFFFGJNFC(int count)
	{
		FreeStoneCount = count;
		if (OnStoneChanged != null)
		{
			OnStoneChanged();
		}
	}

	/// <summary>The user's items ("userItemDataList").</summary>
	public static List<InventoryRecord> ItemList = new List<InventoryRecord>();

	public static void SetItemList(List<InventoryRecord> items)
	{
		ItemList = items ?? new List<InventoryRecord>();
		RefreshUserItems();
	}

	public static void SetInventory(List<InventoryRecord> items) { SetItemList(items); }
	public static void SetUserItemList(List<InventoryRecord> items) { SetItemList(items); }
	public static void SetUserList(List<InventoryRecord> items) { SetItemList(items); }
	public static void ApplyStatusList(List<InventoryRecord> items) { SetItemList(items); }

	/// <summary>Tells the header that the item counts changed.</summary>
	public static void RefreshUserItems()
	{
		if (OnCountsChanged != null)
		{
			OnCountsChanged();
		}
	}

	/// <summary>How many of the item (mst_item id) the user holds.</summary>
	public static int GetItemCount(uint itemId)
	{
		int count = 0;
		for (int i = 0; i < ItemList.Count; i++)
		{
			if (ItemList[i].MstItemId == itemId)
			{
				count += ItemList[i].Count;
			}
		}
		return count;
	}

	public static int GetStatusValue(uint itemId)
	{
		return GetItemCount(itemId);
	}

	private static int GetItemCount(InventoryRecord.MaterialKind kind)
	{
		return GetItemCount((uint)kind);
	}

	/// <summary>Gacha points.</summary>
	public static int GachaPointCount { get { return GetItemCount(InventoryRecord.MaterialKind.GachaPoint); } }

	/// <summary>The four magic quartz (perfume) counts.</summary>
	public static int MagicQuarts1Count { get { return GetItemCount(InventoryRecord.MaterialKind.MagicQuarts1); } }
	public static int MagicQuarts2Count { get { return GetItemCount(InventoryRecord.MaterialKind.MagicQuarts2); } }
	public static int MagicQuarts3Count { get { return GetItemCount(InventoryRecord.MaterialKind.MagicQuarts3); } }
	public static int MagicQuarts4Count { get { return GetItemCount(InventoryRecord.MaterialKind.MagicQuarts4); } }

	public static int[] GetStatusValues()
	{
		return new int[] { MagicQuarts1Count, MagicQuarts2Count, MagicQuarts3Count, MagicQuarts4Count };
	}

	#endregion

	#region cards, decks and stories

	/// <summary>The user's cards ("userCardDataList").</summary>
	public static List<CardData3> UserCardList = new List<CardData3>();

	/// <summary>The user's decks ("userDeckDataList").</summary>
	public static List<DeckInfo> DeckList = new List<DeckInfo>();

	/// <summary>A copy of a deck's cards: the unit edit changes it and compares it with the deck.</summary>
	public static List<CardData3> GetDeckCards(int deckIndex)
	{
		if (deckIndex < 0 || deckIndex >= DeckList.Count)
		{
			return new List<CardData3>();
		}
		return new List<CardData3>(DeckList[deckIndex].UserCards ?? new List<CardData3>());
	}

	/// <summary>The battle that the last battle request set up.</summary>
	public static BattleSetupResponse BattleSetup { get; set; }

	/// <summary>The user's main stories, one catalog per union.</summary>
	public List<ChapterCatalog> mainStories = new List<ChapterCatalog>();

	/// <summary>The main stories under the names the story menus use.</summary>
	public sealed class StoryCatalog
	{
		public List<ChapterCatalog> MainStories
		{
			get { return instance.mainStories; }
			set { instance.mainStories = value ?? new List<ChapterCatalog>(); }
		}

		/// <summary>Each union's catalog (its army).</summary>
		public List<ChapterCatalog> ArmyList
		{
			get { return instance.mainStories; }
		}

		/// <summary>The unions that have main stories.</summary>
		public List<UnionEntry> unions
		{
			get
			{
				List<UnionEntry> list = new List<UnionEntry>();
				foreach (ChapterCatalog catalog in instance.mainStories)
				{
					list.Add(new UnionEntry(catalog.UnionId));
				}
				return list;
			}
		}
	}

	public sealed class UnionEntry
	{
		public readonly uint id;

		public UnionEntry(uint unionId)
		{
			id = unionId;
		}
	}

	private static readonly StoryCatalog s_StoryCatalog = new StoryCatalog();

	public static StoryCatalog StoryData { get { return s_StoryCatalog; } }
	public static StoryCatalog MainStory { get { return s_StoryCatalog; } }
	public static StoryCatalog mst_union_map { get { return s_StoryCatalog; } }

	#endregion
}
