/*
 * Stores two integers, primaryValue and secondaryValue, read from a source object. Each Apply
 * method, Bind and the ReplaceSource override hands the source to one base-class method, then
 * reads two keys with ReadValue<Int32>. The first result goes to primaryValue and the second to
 * secondaryValue. The many lettered Set methods and the private property setters all assign those
 * same two fields, so the choice of setter changes nothing; only the keys and the base call
 * differ. Callers read the result through PrimaryValue, SecondaryValue or any lettered Get method,
 * all reflecting the last method that ran.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameScreenData : SettingsReader
{
	/// <summary>
	/// Every binding method overwrites this field, so it holds only the most recent read.
	/// </summary>
	private System.Int32 primaryValue;
	private System.Int32 secondaryValue;

	// Methods
	public GameScreenData()
	{
	}

	public GameScreenData( System.Object source ) : base( source )
	{
	}
	
	/// <summary>
	/// Calls ResetSource, then reads type and userID. If the source yields 3 for type and 42 for
	/// userID, PrimaryValue becomes 3 and SecondaryValue 42, until any other binding method
	/// overwrites both.
	/// </summary>
	public virtual void ApplyTypeAndUserIdParams( System.Object source )
	{
		base.ResetSource( source );
		SetPrimaryValueA( this.ReadValue<System.Int32>( "type" ) );
		SetSecondaryValueE( this.ReadValue<System.Int32>( "userID" ) );
	}
	
	/// <summary>
	/// questListType lands in secondaryValue here, but ApplyQuestListParams puts the same key in
	/// primaryValue. Reading either value therefore depends on which method ran last.
	/// </summary>
	public virtual void ApplyTutorialSkipParams( System.Object source )
	{
		base.ApplySource( source );
		SetPrimaryValueB( this.ReadValue<System.Int32>( "Tutorial_Skip_Skinship" ) );
		SetSecondaryValueE( this.ReadValue<System.Int32>( "questListType" ) );
	}
	
	/// <summary>
	/// Mixes a lettered setter with the SecondaryValue property setter. Both end in the same field,
	/// so with user_bp read as 150 and the second key as 7, the result is 150 and 7 either way.
	/// </summary>
	public virtual void ApplyBattlePointParams( System.Object source )
	{
		base.Bind( source );
		SetPrimaryValueI( this.ReadValue<System.Int32>( "user_bp" ) );
		SecondaryValue = this.ReadValue<System.Int32>( "00" );
	}
	
	/// <summary>
	/// Starts with ApplySource, then routes the two reads through SetPrimaryValueH and
	/// SetSecondaryValueD.
	/// </summary>
	public virtual void ApplyBattleUserParams( System.Object source )
	{
		base.ApplySource( source );
		SetPrimaryValueH( this.ReadValue<System.Int32>( "battleUserData" ) );
		SetSecondaryValueD( this.ReadValue<System.Int32>( "item/present_thum_" ) );
	}
	
	/// <summary>
	/// message goes to primaryValue here, while ApplyGachaPopupParams puts the same key into
	/// secondaryValue.
	/// </summary>
	public virtual void ApplyMessageTokenParams( System.Object source )
	{
		base.UpdateSource( source );
		SetPrimaryValueQ( this.ReadValue<System.Int32>( "message" ) );
		SetSecondaryValueL( this.ReadValue<System.Int32>( "access_token" ) );
	}
	
	/// <summary>
	/// Starts with ResetSource; user_nickname is read as an Int32 into secondaryValue.
	/// </summary>
	public virtual void ApplyCommonButtonParams( System.Object source )
	{
		base.ResetSource( source );
		SetPrimaryValueC( this.ReadValue<System.Int32>( "com_btn_m_off_red" ) );
		SetSecondaryValueD( this.ReadValue<System.Int32>( "user_nickname" ) );
	}
	
	public virtual void ApplyAdvEffectParams( System.Object source )
	{
		base.ApplySource( source );
		SetPrimaryValueP( this.ReadValue<System.Int32>( "adv_effect/" ) );
		SetSecondaryValueF( this.ReadValue<System.Int32>( "gachaSetID" ) );
	}
	
	/// <summary>
	/// Follows the same pattern after UpdateSource: the first key read goes to primaryValue, the
	/// second to secondaryValue.
	/// </summary>
	public virtual void ApplyCdfIconParams( System.Object source )
	{
		base.UpdateSource( source );
		SetPrimaryValueB( this.ReadValue<System.Int32>( "SECRET_KEY_PLACEHOLDER" ) );
		SetSecondaryValueB( this.ReadValue<System.Int32>( "cdf_icon_star_{0}" ) );
	}
	
	public virtual void ApplyGachaPopupParams( System.Object source )
	{
		base.UpdateSource( source );
		SetPrimaryValueH( this.ReadValue<System.Int32>( "gacha_discharge_popup_top_explain" ) );
		SetSecondaryValueH( this.ReadValue<System.Int32>( "message" ) );
	}
	
	/// <summary>
	/// After base.Bind, followResultType becomes PrimaryValue and friendType becomes
	/// SecondaryValue. ApplyBattlePointParams, ApplyOptionIconParams and ApplyDebugPrefabParams
	/// call base.Bind directly, which skips this override, so these two reads do not run for them.
	/// </summary>
	public override void Bind( System.Object source )
	{
		base.Bind( source );
		PrimaryValue = this.ReadValue<System.Int32>( "followResultType" );
		SecondaryValue = this.ReadValue<System.Int32>( "friendType" );
	}
	
	/// <summary>
	/// Uses SetSource as its base call, like ApplyHelpPopupParams, ApplyOpenIdParams and
	/// ApplyAnnihilationParams.
	/// </summary>
	public virtual void ApplyBootRaidParams( System.Object source )
	{
		base.SetSource( source );
		SetPrimaryValueL( this.ReadValue<System.Int32>( "Boot" ) );
		SetSecondaryValueK( this.ReadValue<System.Int32>( "raid_boss_image" ) );
	}
	
	public virtual void ApplyHelpPopupParams( System.Object source )
	{
		base.SetSource( source );
		SetPrimaryValueN( this.ReadValue<System.Int32>( "PopupOptionHelp" ) );
		SecondaryValue = this.ReadValue<System.Int32>( "story_id" );
	}
	
	/// <summary>
	/// Starts with ResetSource; userLevel ends in primaryValue and gachaListParam in
	/// secondaryValue.
	/// </summary>
	public virtual void ApplyUserLevelParams( System.Object source )
	{
		base.ResetSource( source );
		SetPrimaryValueG( this.ReadValue<System.Int32>( "userLevel" ) );
		SetSecondaryValueB( this.ReadValue<System.Int32>( "gachaListParam" ) );
	}
	
	public virtual void ApplyCommunicationErrorParams( System.Object source )
	{
		// Uses HCDOAAOEFCI as its base call. Each key string goes to ReadValue unchanged, like the
		// keys in every other method here.
		base.HCDOAAOEFCI( source );
		SetPrimaryValueI( this.ReadValue<System.Int32>( "\t\t[null]" ) );
		SetSecondaryValueA( this.ReadValue<System.Int32>( "通信に失敗しました。\n電波状況の良い場所でリトライしてください。" ) );
	}
	
	public virtual void ApplyOpenIdParams( System.Object source )
	{
		base.SetSource( source );
		SetPrimaryValueO( this.ReadValue<System.Int32>( "openid" ) );
		SetSecondaryValueE( this.ReadValue<System.Int32>( "DLディレクトリ削除完了" ) );
	}
	
	/// <summary>
	/// Overrides ReplaceSource but starts with base.SetSource, not base.ReplaceSource. It then
	/// reads skinshipPoint1 into primaryValue and mst_item_id into secondaryValue.
	/// </summary>
	public override void ReplaceSource( System.Object source )
	{
		base.SetSource( source );
		SetPrimaryValueE( this.ReadValue<System.Int32>( "skinshipPoint1" ) );
		SetSecondaryValueH( this.ReadValue<System.Int32>( "mst_item_id" ) );
	}
	
	public virtual void ApplyBackgroundParams( System.Object source )
	{
		base.UpdateSource( source );
		SetPrimaryValueD( this.ReadValue<System.Int32>( "background" ) );
		SetSecondaryValueG( this.ReadValue<System.Int32>( "nextMenu" ) );
	}
	
	/// <summary>
	/// base.ReplaceSource goes to the base version, not the override above, so the skinshipPoint1
	/// and mst_item_id reads do not happen on this path.
	/// </summary>
	public virtual void ApplyCommonLButtonParams( System.Object source )
	{
		base.ReplaceSource( source );
		SetPrimaryValueK( this.ReadValue<System.Int32>( "com_btn_l_{0}" ) );
		SetSecondaryValueJ( this.ReadValue<System.Int32>( "000000" ) );
	}
	
	public virtual void ApplyIosPathParams( System.Object source )
	{
		base.ResetSource( source );
		SetPrimaryValueC( this.ReadValue<System.Int32>( "/ios" ) );
		SetSecondaryValueH( this.ReadValue<System.Int32>( "start_time" ) );
	}
	
	public virtual void ApplyStillStoryParams( System.Object source )
	{
		base.HCDOAAOEFCI( source );
		SetPrimaryValueK( this.ReadValue<System.Int32>( "stillstory_class" ) );
		SetSecondaryValueI( this.ReadValue<System.Int32>( "common_stamina_recovery_ask" ) );
	}
	
	/// <summary>
	/// Starts with ApplySource; questListType ends in primaryValue here.
	/// </summary>
	public virtual void ApplyQuestListParams( System.Object source )
	{
		base.ApplySource( source );
		SetPrimaryValueM( this.ReadValue<System.Int32>( "questListType" ) );
		SetSecondaryValueJ( this.ReadValue<System.Int32>( "\n" ) );
	}
	
	/// <summary>
	/// Calls SetSource first; both reads then go through lettered setters, SetPrimaryValueM and
	/// SetSecondaryValueF.
	/// </summary>
	public virtual void ApplyVoiceStaminaParams( System.Object source )
	{
		base.SetSource( source );
		SetPrimaryValueM( this.ReadValue<System.Int32>( "sound/voice/" ) );
		SetSecondaryValueF( this.ReadValue<System.Int32>( "common_stamina_lack_title" ) );
	}
	
	public virtual void ApplyBackMenuParams( System.Object source )
	{
		base.ApplySource( source );
		SetPrimaryValueL( this.ReadValue<System.Int32>( "back_menu" ) );
		SetSecondaryValueC( this.ReadValue<System.Int32>( "https://review-game.example" ) );
	}
	
	public virtual void ApplyOptionIconParams( System.Object source )
	{
		base.Bind( source );
		SetPrimaryValueF( this.ReadValue<System.Int32>( "com_btn_m_off_white" ) );
		SecondaryValue = this.ReadValue<System.Int32>( "PopupGachaUnionChange" );
	}
	
	/// <summary>
	/// Reads annihilationType second, so it ends in secondaryValue.
	/// </summary>
	public virtual void ApplyAnnihilationParams( System.Object source )
	{
		base.SetSource( source );
		SetPrimaryValueE( this.ReadValue<System.Int32>( "000000000" ) );
		SetSecondaryValueC( this.ReadValue<System.Int32>( "annihilationType" ) );
	}
	
	public virtual void ApplyIconTypeParams( System.Object source )
	{
		base.UpdateSource( source );
		SetPrimaryValueA( this.ReadValue<System.Int32>( "cad_icon_type_{0}" ) );
		SetSecondaryValueD( this.ReadValue<System.Int32>( "silver" ) );
	}
	
	public virtual void ApplyDebugPrefabParams( System.Object source )
	{
		base.Bind( source );
		SetPrimaryValueF( this.ReadValue<System.Int32>( "APIHeal" ) );
		SetSecondaryValueJ( this.ReadValue<System.Int32>( "DebugPrefabs/{0}" ) );
	}
	
	/// <summary>
	/// Like ApplyCommonLButtonParams, it reaches the base ReplaceSource directly instead of the
	/// override in this class.
	/// </summary>
	public virtual void ApplyResultCallbackParams( System.Object source )
	{
		base.ReplaceSource( source );
		SetPrimaryValueJ( this.ReadValue<System.Int32>( "result" ) );
		SetSecondaryValueG( this.ReadValue<System.Int32>( "rejectHealCallback" ) );
	}
	
	/// <summary>
	/// Starts with ResetSource and writes the second read through the SecondaryValue property
	/// instead of a lettered setter; the field assigned is the same.
	/// </summary>
	public virtual void ApplyRenderParams( System.Object source )
	{
		base.ResetSource( source );
		SetPrimaryValueM( this.ReadValue<System.Int32>( "render" ) );
		SecondaryValue = this.ReadValue<System.Int32>( "unitedit_menu_title" );
	}

	/// <summary>
	/// All 22 methods from GetPrimaryValueA to GetPrimaryValueV return primaryValue and differ only
	/// in name.
	/// </summary>
	public System.Int32 GetPrimaryValueA() { return primaryValue; }
	public System.Int32 GetPrimaryValueB() { return primaryValue; }
	public System.Int32 GetPrimaryValueC() { return primaryValue; }
	public System.Int32 GetPrimaryValueD() { return primaryValue; }
	public System.Int32 GetPrimaryValueE() { return primaryValue; }
	public System.Int32 GetPrimaryValueF() { return primaryValue; }
	public System.Int32 GetPrimaryValueG() { return primaryValue; }
	public System.Int32 GetPrimaryValueH() { return primaryValue; }
	public System.Int32 GetPrimaryValueI() { return primaryValue; }
	public System.Int32 GetPrimaryValueJ() { return primaryValue; }
	public System.Int32 GetPrimaryValueK() { return primaryValue; }
	public System.Int32 GetPrimaryValueL() { return primaryValue; }
	public System.Int32 GetPrimaryValueM() { return primaryValue; }
	public System.Int32 GetPrimaryValueN() { return primaryValue; }
	public System.Int32 GetPrimaryValueO() { return primaryValue; }
	public System.Int32 GetPrimaryValueP() { return primaryValue; }
	public System.Int32 GetPrimaryValueQ() { return primaryValue; }
	public System.Int32 GetPrimaryValueR() { return primaryValue; }
	public System.Int32 GetPrimaryValueS() { return primaryValue; }
	public System.Int32 GetPrimaryValueT() { return primaryValue; }
	public System.Int32 GetPrimaryValueU() { return primaryValue; }
	public System.Int32 GetPrimaryValueV() { return primaryValue; }

	/// <summary>
	/// The 15 methods from GetSecondaryValueA to GetSecondaryValueO all return secondaryValue.
	/// </summary>
	public System.Int32 GetSecondaryValueA() { return secondaryValue; }
	public System.Int32 GetSecondaryValueB() { return secondaryValue; }
	public System.Int32 GetSecondaryValueC() { return secondaryValue; }
	public System.Int32 GetSecondaryValueD() { return secondaryValue; }
	public System.Int32 GetSecondaryValueE() { return secondaryValue; }
	public System.Int32 GetSecondaryValueF() { return secondaryValue; }
	public System.Int32 GetSecondaryValueG() { return secondaryValue; }
	public System.Int32 GetSecondaryValueH() { return secondaryValue; }
	public System.Int32 GetSecondaryValueI() { return secondaryValue; }
	public System.Int32 GetSecondaryValueJ() { return secondaryValue; }
	public System.Int32 GetSecondaryValueK() { return secondaryValue; }
	public System.Int32 GetSecondaryValueL() { return secondaryValue; }
	public System.Int32 GetSecondaryValueM() { return secondaryValue; }
	public System.Int32 GetSecondaryValueN() { return secondaryValue; }
	public System.Int32 GetSecondaryValueO() { return secondaryValue; }

	/// <summary>
	/// These 17 setters each store the given Int32 in primaryValue as is, with no range check, so
	/// negative values are kept too.
	/// </summary>
	private void SetPrimaryValueA( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueB( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueC( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueD( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueE( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueF( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueG( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueH( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueI( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueJ( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueK( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueL( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueM( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueN( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueO( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueP( System.Int32 value ) { primaryValue = value; }
	private void SetPrimaryValueQ( System.Int32 value ) { primaryValue = value; }

	/// <summary>
	/// These 12 setters each assign secondaryValue directly, exactly as the SecondaryValue property
	/// setter does.
	/// </summary>
	private void SetSecondaryValueA( System.Int32 value ) { secondaryValue = value; }
	private void SetSecondaryValueB( System.Int32 value ) { secondaryValue = value; }
	private void SetSecondaryValueC( System.Int32 value ) { secondaryValue = value; }
	private void SetSecondaryValueD( System.Int32 value ) { secondaryValue = value; }
	private void SetSecondaryValueE( System.Int32 value ) { secondaryValue = value; }
	private void SetSecondaryValueF( System.Int32 value ) { secondaryValue = value; }
	private void SetSecondaryValueG( System.Int32 value ) { secondaryValue = value; }
	private void SetSecondaryValueH( System.Int32 value ) { secondaryValue = value; }
	private void SetSecondaryValueI( System.Int32 value ) { secondaryValue = value; }
	private void SetSecondaryValueJ( System.Int32 value ) { secondaryValue = value; }
	private void SetSecondaryValueK( System.Int32 value ) { secondaryValue = value; }
	private void SetSecondaryValueL( System.Int32 value ) { secondaryValue = value; }

	// Properties
	public System.Int32 SecondaryValue
	{
		get { return secondaryValue; }
		private set { secondaryValue = value; }
	}
	
	/// <summary>
	/// Both property setters are private, like all the lettered setters. Outside code can change
	/// the two values only through the public binding methods of this class.
	/// </summary>
	public System.Int32 PrimaryValue
	{
		get { return primaryValue; }
		private set { primaryValue = value; }
	}

}
