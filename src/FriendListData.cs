/*
 * Holds two lists of UserProfileRecord read from a source object, one in followItems and one in
 * followerItems. Bind and the three Apply methods each pass the source to a base-class method
 * first, then fill both fields through ReadObjectList with a fixed pair of keys. Whichever of them
 * ran last decides what the lists hold. Every getter and property hands out the stored list
 * reference itself, so a change made through one accessor is seen through all of the others.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FriendListData : SettingsReader
{
	/// <summary>
	/// Read by FollowItems, GetFollowItemsA to C and every follow-side alias. The constructors
	/// shown here never assign it.
	/// </summary>
	private System.Collections.Generic.List<UserProfileRecord> followItems;
	private System.Collections.Generic.List<UserProfileRecord> followerItems;

	// Methods
	public FriendListData()
	{
	}
	
	public FriendListData( System.Object source ) : base( source )
	{
	}
	
	/// <summary>
	/// After base.Bind, the followList and followerList keys replace both fields, each read passing
	/// null as its second argument. A list read earlier is dropped, not merged.
	/// </summary>
	public override void Bind( System.Object source )
	{
		base.Bind( source );
		FollowItems = this.ReadObjectList<UserProfileRecord>( "followList", null );
		FollowerItems = this.ReadObjectList<UserProfileRecord>( "followerList", null );
	}
	
	/// <summary>
	/// Does the same two-field refresh as Bind, but starts with ApplySource and reads its own pair
	/// of keys. The follower side goes through SetFollowerItems, which writes the same field as the
	/// private property setter.
	/// </summary>
	public virtual void ApplyMemoryStatsParams( System.Object source )
	{
		base.ApplySource( source );
		FollowItems = this.ReadObjectList<UserProfileRecord>( "Mono Heap:", null );
		SetFollowerItems( this.ReadObjectList<UserProfileRecord>( "00", null ) );
	}
	
	/// <summary>
	/// Starts with HCDOAAOEFCI and reads a different key pair from Bind's. After both have run, the
	/// lists hold only the values from the later call.
	/// </summary>
	public virtual void ApplyMasterVersionParams( System.Object source )
	{
		base.HCDOAAOEFCI( source );
		FollowItems = this.ReadObjectList<UserProfileRecord>( "masterVersion", null );
		SetFollowerItems( this.ReadObjectList<UserProfileRecord>( "skill", null ) );
	}
	
	/// <summary>
	/// Writes both fields through the private Set methods instead of the properties. The resulting
	/// state is identical either way.
	/// </summary>
	public virtual void ApplyLoginBonusParams( System.Object source )
	{
		base.SetSource( source );
		SetFollowItems( this.ReadObjectList<UserProfileRecord>( "loginBonusName", null ) );
		SetFollowerItems( this.ReadObjectList<UserProfileRecord>( "https://dev-cdn.example", null ) );
	}

	/// <summary>
	/// GetFollowItemsA, B and C all return the same followItems reference, which is whatever the
	/// last read stored.
	/// </summary>
	public System.Collections.Generic.List<UserProfileRecord> GetFollowItemsA()
	{
		return followItems;
	}

	public System.Collections.Generic.List<UserProfileRecord> GetFollowItemsB()
	{
		return followItems;
	}

	public System.Collections.Generic.List<UserProfileRecord> GetFollowItemsC()
	{
		return followItems;
	}

	/// <summary>
	/// Returns the followerItems reference directly, the same object FollowerItems and the
	/// follower-side aliases give.
	/// </summary>
	public System.Collections.Generic.List<UserProfileRecord> GetFollowerItemsA()
	{
		return followerItems;
	}

	/// <summary>
	/// These private setters and the property setters both assign the field directly, with no copy
	/// and no null check.
	/// </summary>
	private void SetFollowItems( System.Collections.Generic.List<UserProfileRecord> value )
	{
		followItems = value;
	}

	private void SetFollowerItems( System.Collections.Generic.List<UserProfileRecord> value )
	{
		followerItems = value;
	}

	// Properties
	public System.Collections.Generic.List<UserProfileRecord> FollowerItems
	{
		get { return followerItems; }
		private set { followerItems = value; }
	}
	
	public System.Collections.Generic.List<UserProfileRecord> FollowItems
	{
		get { return followItems; }
		private set { followItems = value; }
	}

	// The friend list's other copies read the two lists under these names.
	public System.Collections.Generic.List<UserProfileRecord> FollowList { get { return followItems; } }
	public System.Collections.Generic.List<UserProfileRecord> Follows { get { return followItems; } }
	public System.Collections.Generic.List<UserProfileRecord> TargetVillageList { get { return followItems; } }
	public System.Collections.Generic.List<UserProfileRecord> FriendData { get { return followItems; } }
	/// <summary>
	/// The follower-side aliases all return followerItems; the four above return followItems.
	/// </summary>
	public System.Collections.Generic.List<UserProfileRecord> FollowerList { get { return followerItems; } }
	public System.Collections.Generic.List<UserProfileRecord> Followers { get { return followerItems; } }
	public System.Collections.Generic.List<UserProfileRecord> FriendVillageList { get { return followerItems; } }
	public System.Collections.Generic.List<UserProfileRecord> FollowerData { get { return followerItems; } }
	/// <summary>
	/// These method forms return the same two lists. GetFollowListSnapshot also returns the live
	/// followItems reference rather than a copy, so a caller that edits it changes the data every
	/// other accessor sees.
	/// </summary>
	public System.Collections.Generic.List<UserProfileRecord> GetActiveFollowList() { return followItems; }
	public System.Collections.Generic.List<UserProfileRecord> GetFollowList() { return followItems; }
	public System.Collections.Generic.List<UserProfileRecord> GetFollowListSnapshot() { return followItems; }
	public System.Collections.Generic.List<UserProfileRecord> GetFollowEntries() { return followItems; }
	public System.Collections.Generic.List<UserProfileRecord> GetFollowing() { return followItems; }
	public System.Collections.Generic.List<UserProfileRecord> GetFollows() { return followItems; }
	public System.Collections.Generic.List<UserProfileRecord> GetFriendData() { return followItems; }
	public System.Collections.Generic.List<UserProfileRecord> GetFriendListData() { return followItems; }
	public System.Collections.Generic.List<UserProfileRecord> GetFollowerList() { return followerItems; }
	public System.Collections.Generic.List<UserProfileRecord> GetFollowers() { return followerItems; }
	public System.Collections.Generic.List<UserProfileRecord> GetFollowerData() { return followerItems; }
	public System.Collections.Generic.List<UserProfileRecord> GetFriendRequestData() { return followerItems; }
}
