/*
 * Turns a server reply into the player's card list, a list of breakaway card IDs and a card count.
 * Bind runs the base binding, then reads these keys from the source object. The properties only
 * expose what Bind stored, and FindCardByFriendId searches the stored card list.
 */
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using WwwForm = UnityEngine.WWWForm;
using UnityEngine;

/// <summary>
/// Server reply holding the player's card list and breakaway card IDs, filled in by the Bind
/// override from the raw source object.
/// </summary>
public class CardListResponse : SettingsReader{
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private System.Collections.Generic.List<CardData3> userCards;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private System.Collections.Generic.List<uint> breakawayCardIds;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private System.Int32 cardCount;

	public System.Collections.Generic.List<uint> BreakawayCardIds
	{
		
		get
		{
			return this.breakawayCardIds;
		}
		
		private set
		{
			this.breakawayCardIds = value;
		}
	}

	public CardListResponse(System.Object source): base(source)
	{
	}

	public int CardCount
	{
		
		get
		{
			return this.cardCount;
		}
		
		private set
		{
			this.cardCount = value;
		}
	}

	public CardListResponse()
	{
	}

	public System.Collections.Generic.List<CardData3> UserCards
	{
		
		get
		{
			return this.userCards;
		}
		
		private set
		{
			this.userCards = value;
		}
	}

	/// <summary>
	/// Linear scan that returns the first card whose CardId equals id. Returns null when the list
	/// is null or no card matches.
	/// </summary>
	public CardData3 FindCardByFriendId(System.UInt32 id)
	{
		for (System.Int32 i = 0; this.UserCards != null && i < this.UserCards.Count; i++)
		{
			if (UserCards[i].CardId == id)
			{
				return UserCards[i];
			}
		}
		return null;
	}

	public  override  void Bind(System.Object source)
	{
		base.Bind(source);
		
		this.UserCards = this.ReadObjectList<CardData3>("userCardList", null);
		// When the key is absent, BreakawayCardIds keeps its earlier value (null on a fresh
		// instance). When the key is present but its value is null, it becomes an empty list.
		if (this.IsKeyPresent("breakawayCardIDs"))
		{
			this.BreakawayCardIds = new System.Collections.Generic.List<uint>();
			System.Collections.Generic.List<System.Object> values = this.ReadValue<System.Collections.Generic.List<System.Object>>("breakawayCardIDs");
			if (values != null)
			{
				for (System.Int32 i = 0; i < values.Count; i++)
				{
					if (values[i] != null)
					{
						// Each non-null entry is parsed from its string form, so a boxed 42
						// becomes 42u. A non-numeric or negative entry makes UInt32.Parse throw,
						// which ends Bind partway through.
						this.BreakawayCardIds.Add(System.UInt32.Parse(values[i].ToString()));
					}
				}
			}
		}
		
		// With no card list, CardCount keeps its earlier value (0 on a fresh instance).
		if (this.UserCards != null)
		{
			this.CardCount = this.UserCards.Count;
		}
	}

}
