/*
 * Keeps one scene-persistent object that turns the player's BP and SP recovery state into native
 * local notifications. When the app is paused, it works out how many seconds remain until each
 * gauge is full. It then schedules a notification for each kind whose bit is set in m_Flag, and on
 * resume it deletes the pending notifications. The public Enable, Disable, Resume and PushInit
 * methods first seed m_Flag and IsEnabled, then call an Apply method that adjusts m_Flag from the
 * store's Threshold and Delay settings and deletes native notifications for settings that are off.
 * All native work goes through NativeAttachManager.
 */
using UnityEngine;
using System;

public class LocalPushManager : SingletonMonoBehaviour<LocalPushManager>
{
	/// <summary>
	/// Each value is both a bit mask tested against m_Flag and the native notification id used when
	/// scheduling or deleting that kind.
	/// </summary>
	public enum PushKind
	{
		BPFull = 2,
		SPFull = 4
	}
	
	/// <summary>
	/// Bit set that decides which PushKind notifications ScheduleIfEnabled may schedule; in this
	/// class only the 2 and 4 bits are ever tested.
	/// </summary>
	private UInt32	m_Flag   = 0;
	[System.Diagnostics.DebuggerBrowsableAttribute( System.Diagnostics.DebuggerBrowsableState.Never )]
	private bool    m_IsEnabled;
	public bool IsEnabled
	{
		get { return m_IsEnabled; }
		private set { m_IsEnabled = value; }
	}
	
	#region Local Push Manager
	private void Awake()
	{
		// SharedInstanceSet is read before base.Awake, so DontDestroyOnLoad runs only for an
		// object that was not yet the shared instance and became it during base.Awake.
		bool destroy		= SharedInstanceSet;
		base.Awake();
		if(!destroy && SharedInstanceSet ) DontDestroyOnLoad (this);
	}
	
	#endregion Local Push Manager
	
	private void OnApplicationPause( bool pauseStatus )
	{
		// The two schedule calls are independent, and each returns early on its own when
		// UserSession.GKNKAFOMCAC is true.
		if ( pauseStatus )
		{
			ScheduleBpFullNotification();
			ScheduleSpFullNotification();
		}
		else
		{
			// On resume the pending notifications are removed, so they are only rebuilt at the
			// next pause.
			DeleteLocalNotification();
		}
	}
	
	/// <summary>
	/// GetEnabledStateA through G all return the same field as IsEnabled.
	/// </summary>
	public bool GetEnabledStateA()
	{
		return m_IsEnabled;
	}
	
	public bool GetEnabledStateB()
	{
		return m_IsEnabled;
	}
	
	public bool GetEnabledStateC()
	{
		return m_IsEnabled;
	}
	
	public bool GetEnabledStateD()
	{
		return m_IsEnabled;
	}
	
	public bool GetEnabledStateE()
	{
		return m_IsEnabled;
	}
	
	public bool GetEnabledStateF()
	{
		return m_IsEnabled;
	}
	
	public bool GetEnabledStateG()
	{
		return m_IsEnabled;
	}
	
	/// <summary>
	/// SetEnabledStateA through C all write the same field as the private IsEnabled setter.
	/// </summary>
	private void SetEnabledStateA( bool value )
	{
		m_IsEnabled = value;
	}
	
	private void SetEnabledStateB( bool value )
	{
		m_IsEnabled = value;
	}
	
	private void SetEnabledStateC( bool value )
	{
		m_IsEnabled = value;
	}
	
	/// <summary>
	/// Each enable or disable method overwrites m_Flag with a fixed value and sets IsEnabled, then
	/// calls an Apply method that may change m_Flag again. The final bits therefore depend on the
	/// store's Threshold and Delay values, not only on the constant written here.
	/// </summary>
	public void DisableNotifications()
	{
		m_Flag = 0;
		IsEnabled = false;
		ApplyNotificationFlagsB();
	}
	
	
	public void DisableSpNotifications()
	{
		m_Flag = 1;
		IsEnabled = false;
		ApplyNotificationFlags();
	}
	
	
	
	public void ResumeNotifications()
	{
		m_Flag = 5;
		SetEnabledStateA( true );
		UpdateFlag();
	}
	
	public void EnableSpNotifications()
	{
		m_Flag = 3;
		SetEnabledStateA( false );
		ApplyFlagsByState();
	}
	
	public void EnableSpWithFlagOne()
	{
		m_Flag = 1;
		SetEnabledStateC( true );
		ApplyTimedFlagsB();
	}
	public void EnableNotificationsWithFlagThree()
	{
		m_Flag = 3;
		SetEnabledStateC( true );
		ApplyTimedFlags();
	}
	public void EnableBpNotifications()
	{
		m_Flag = 0x00000002;
		SetEnabledStateB( true );
		ApplyFlagsByState();
	}
	public void DisableBpNotifications()
	{
		m_Flag = 0x00000004;
		IsEnabled = true;
		ApplyNotificationFlags();
	}
	/// <summary>
	/// The value 6 sets both the BPFull (2) and SPFull (4) bits before UpdateFlag runs.
	/// </summary>
	public void PushInit()
	{
		 m_Flag = 0x00000006;
		 IsEnabled = true;
		 UpdateFlag();
	}
	/// <summary>
	/// Reads the store settings through UserSession.GetStore() and AngleMath.ToBool; the off branch
	/// of each check both edits m_Flag through NumberFormatter and deletes a native notification.
	/// </summary>
	public void ApplyTimedFlags()
	{
		if (AngleMath.ToBool(UserSession.GetStore().Threshold))
		{
			NumberFormatter.SetBits(ref m_Flag, 8u);
		}
		else
		{
			NumberFormatter.ClearBits(ref m_Flag, 6u);
			CancelNativeByIdB(7);
		}
		if (AngleMath.ToBool(UserSession.GetStore().Delay))
		{
			NumberFormatter.SetBits(ref m_Flag, 7u);
		}
		else
		{
			NumberFormatter.ClearBits(ref m_Flag, 4u);
			DeleteNativeNotificationById(3);
		}
	}
	
	public void ApplyTimedFlagsB()
	{
		if (AngleMath.ToBool(UserSession.GetStore().Threshold))
		{
			NumberFormatter.SetBits(ref m_Flag, 7u);
		}
		else
		{
			NumberFormatter.ClearBits(ref m_Flag, 2u);
			CancelNativeByIdC(7);
		}
		if (AngleMath.ToBool(UserSession.GetStore().Delay))
		{
			NumberFormatter.SetBits(ref m_Flag, 7u);
		}
		else
		{
			NumberFormatter.ClearBits(ref m_Flag, 5u);
			CancelNativeByIdD(6);
		}
	}
	
	
	public void ApplyFlagsByState()
	{
		if (AngleMath.ToBool(UserSession.GetStore().Threshold))
		{
			NumberFormatter.SetBits(ref m_Flag, 0u);
		}
		else
		{
			NumberFormatter.ClearBits(ref m_Flag, 6u);
			DeleteNativeNotificationById(1);
		}
		if (AngleMath.ToBool(UserSession.GetStore().Delay))
		{
			NumberFormatter.SetBits(ref m_Flag, 3u);
		}
		else
		{
			NumberFormatter.ClearBits(ref m_Flag, 8u);
			DeleteNativeNotificationById(0);
		}
	}
	
	public void ApplyNotificationFlagsB()
	{
		if (AngleMath.ToBool(UserSession.GetStore().Threshold))
		{
			NumberFormatter.SetBits(ref m_Flag, 8u);
		}
		else
		{
			NumberFormatter.ClearBits(ref m_Flag, 8u);
			DeleteLocalNotificationWithId(1);
		}
		if (AngleMath.ToBool(UserSession.GetStore().Delay))
		{
			NumberFormatter.SetBits(ref m_Flag, 2u);
		}
		else
		{
			NumberFormatter.ClearBits(ref m_Flag, 1u);
			DeleteNativeNotificationById(0);
		}
	}
	
	/// <summary>
	/// Threshold is paired with the BPFull bit and id 2, Delay with the SPFull bit and id 4. When a
	/// setting is off, its bit is cleared and any pending notification with that id is deleted at
	/// once, not only at the next pause.
	/// </summary>
	public void UpdateFlag()
	{
		if (AngleMath.ToBool(UserSession.GetStore().Threshold))
		{
			NumberFormatter.SetBits(ref m_Flag, 2u);
		}
		else
		{
			NumberFormatter.ClearBits(ref m_Flag, 2u);
			DeleteLocalNotificationWithId(2);
		}
		if (AngleMath.ToBool(UserSession.GetStore().Delay))
		{
			NumberFormatter.SetBits(ref m_Flag, 4u);
		}
		else
		{
			NumberFormatter.ClearBits(ref m_Flag, 4u);
			DeleteLocalNotificationWithId(4);
		}
	}
	
	
	public void ApplyNotificationFlags()
	{
		if (AngleMath.ToBool(UserSession.GetStore().Threshold))
		{
			NumberFormatter.SetBits(ref m_Flag, 0u);
		}
		else
		{
			NumberFormatter.ClearBits(ref m_Flag, 8u);
			CancelNativeByIdD(4);
		}
		if (AngleMath.ToBool(UserSession.GetStore().Delay))
		{
			NumberFormatter.SetBits(ref m_Flag, 2u);
		}
		else
		{
			NumberFormatter.ClearBits(ref m_Flag, 4u);
			CancelNativeByIdC(0);
		}
	}
	
	/// <summary>
	/// m_Flag is unsigned and mask is int, so both widen to long before the test; a mask of 0
	/// returns false.
	/// </summary>
	private bool IsFlagSet( int mask )
	{
		if ( (m_Flag & mask) > 0 )
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The PushKind value serves as both the bit mask and the notification id; deleting that id
	/// before scheduling lets the new notification take the place of an earlier one with the same
	/// id.
	/// </summary>
	private void ScheduleIfEnabled( PushKind kind , int seconds, string message )
	{
		int _flag = (int)kind;
		if ( !IsFlagSet(_flag) )
		{
			return;
		}
		
		DeleteLocalNotificationWithId( _flag );
		ScheduleNotification( _flag , message , seconds );
	}
	
	private void ScheduleBpFullNotification()
	{
		int seconds = 0;
		if ( UserSession.GKNKAFOMCAC )
		{
			return;
		}
		
		// Example: MaxBp 10, CurrentBp 7, BpRecoveryInterval 300 and BpRecoveryTime 120 s give
		// missing 3, then 300 * 2 = 600 plus 300 - 120 = 180, for 780 seconds.
		int missing = UserSession.MaxBp - UserSession.CurrentBp;
		if ( missing > 0 )
		{
			// Every missing point but one takes a full interval; the last term adds only what
			// CommonUI.BpRecoveryTime leaves of the current interval.
			seconds = UserSession.BpRecoveryInterval * ( missing - 1 );
			seconds += UserSession.BpRecoveryInterval - (int)CommonUI.BpRecoveryTime.TotalSeconds;
		
			// Falls back to an empty message when the localized text is not found.
			string message = TextLocalizer.GetText( TextCategory.PushNotification, "bpFullMessage", string.Empty );
			ScheduleIfEnabled( PushKind.BPFull , seconds , message );
		}
		else
		{
			// With the gauge already full, any pending notification with the BPFull id 2 is
			// deleted instead.
			DeleteLocalNotificationWithId( 2 );
		}
	}
	
	private void ScheduleSpFullNotification()
	{
		int seconds = 0;
		if ( UserSession.GKNKAFOMCAC )
		{
			return;
		}
		
		// Uses the same arithmetic as the BP case with the SP values; a full gauge deletes id 4,
		// the SPFull id.
		int missing = UserSession.MaxSp - UserSession.CurrentSp;
		if ( missing > 0 )
		{
			seconds = UserSession.SpRecoveryInterval * ( missing - 1 );
			seconds += UserSession.SpRecoveryInterval - (int)CommonUI.SpRecoveryTime.TotalSeconds;
		
			string message = TextLocalizer.GetText( TextCategory.PushNotification, "spFullMessage", string.Empty );
			ScheduleIfEnabled( PushKind.SPFull , seconds , message );
		}
		else
		{
			DeleteLocalNotificationWithId( 4 );
		}
	}
	
	
	/// <summary>
	/// CancelNativeById, CancelNativeByIdB, C and D, DeleteNativeNotificationById and
	/// DeleteLocalNotificationWithId all pass the id unchanged to
	/// NativeAttachManager.DeleteNativeLocalNotificationWithId.
	/// </summary>
	public static void CancelNativeByIdD( int id )
	{
		NativeAttachManager.DeleteNativeLocalNotificationWithId( id );
		
	}
	
	
	public static void DeleteNativeNotificationById( int id )
	{
		NativeAttachManager.DeleteNativeLocalNotificationWithId( id );
		
	}
	
	
	public static void CancelNativeById( int id )
	{
		NativeAttachManager.DeleteNativeLocalNotificationWithId( id );
	}
	
	
	public static void CancelNativeByIdB( int id )
	{
		NativeAttachManager.DeleteNativeLocalNotificationWithId( id );
		
	}
	
	public static void CancelNativeByIdC( int id )
	{
		NativeAttachManager.DeleteNativeLocalNotificationWithId( id );
		
	}
	
	
	/// <summary>
	/// Private, so within this class only ScheduleIfEnabled creates notifications, after its flag
	/// check and delete.
	/// </summary>
	private static void ScheduleNotification( int id, string message, int seconds )
	{
		NativeAttachManager.SetNativeLocalNotification( id, message, seconds );
		
	}
	
	
	
	/// <summary>
	/// 通知を削除する
	/// </summary>
	public static void DeleteLocalNotification()
	{
		NativeAttachManager.DeleteNativeLocalNotification();
	}
	
	
	
	
	/// <summary>
	/// ID指定で通知を削除する
	/// </summary>
	public static void DeleteLocalNotificationWithId(int id)
	{
		NativeAttachManager.DeleteNativeLocalNotificationWithId( id );
	}
	
	
	public static void CreateLocalNotification( int id, string message, int seconds)
	{
	}
	
	public static void NoOpNotificationG( int id, string message, int seconds)
	{
	}
	
	
	
	public static void NoOpNotificationH( int id, string message, int seconds)
	{
	}
	
	
	/// <summary>
	/// 予約された全ての通知を削除する
	/// </summary>
	public static void CancelNativeNotificationsH()
	{
		NativeAttachManager.DeleteNativeLocalNotification();
	}
	
	/// <summary>
	/// Like CancelNativeNotificationsH, this method, the other lettered CancelNativeNotifications
	/// methods and CancelAllNativeNotifications all make the same no-argument NativeAttachManager
	/// call.
	/// </summary>
	public static void CancelNativeNotificationsD()
	{
		NativeAttachManager.DeleteNativeLocalNotification();
	}
	
	public static void CancelNativeNotificationsB()
	{
		NativeAttachManager.DeleteNativeLocalNotification();
	}
	
	public static void CancelAllNativeNotifications()
	{
		NativeAttachManager.DeleteNativeLocalNotification();
	}
	
	public static void CancelNativeNotificationsE()
	{
		NativeAttachManager.DeleteNativeLocalNotification();
	}
	
	public static void CancelNativeNotificationsC()
	{
		NativeAttachManager.DeleteNativeLocalNotification();
	}
	
	public static void CancelNativeNotificationsF()
	{
		NativeAttachManager.DeleteNativeLocalNotification();
	}
	
	public static void CancelNativeNotificationsA()
	{
		NativeAttachManager.DeleteNativeLocalNotification();
	}
	
	public static void CancelNativeNotificationsG()
	{
		NativeAttachManager.DeleteNativeLocalNotification();
	}
	
	public static void NoOpNotificationD( int id, string message, int seconds)
	{
	}
	
	
	public static void NoOpNotificationC( int id, string message, int seconds)
	{
	}
	
	
	public static void NoOpNotificationA( int id, string message, int seconds)
	{
	}
	
	
	public static void NoOpNotificationB( int id, string message, int seconds)
	{
	}
	
	
	public static void NoOpNotificationE( int id, string message, int seconds)
	{
	}
	
	public static void NoOpNotificationF( int id, string message, int seconds)
	{
		
	}
}
