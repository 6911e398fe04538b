/*
 * Runs the shared header UI: it shows and hides header sections, updates BP, SP, stone and point
 * counts, and runs the BP/SP recovery timer. Static entry points wrap their work in an action or a
 * small closure object and pass it to CommonBehaviour<CommonUI>.Access, which hands that action a
 * CommonUI instance. Start hooks up the button callbacks and the UserSession change events.
 * StartTimers draws the current BP and SP, then restarts the recovery coroutine. TimerEnumerator
 * is a hand-written coroutine state machine. On each step it measures the time since the last tick
 * plus the carried-over seconds, turns whole intervals into BP/SP gains capped at the maximum,
 * writes the remainder back as carry, refreshes the countdown text and then yields a wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 共通UI
/// </summary>
public partial class CommonUI : CommonBehaviour<CommonUI> {

	////////////////////////////////////////////////////////////
	/// BP/SP

	/// <summary>
	/// タイマー開始
	/// </summary>
	private void StartTimers() {
		// The session's current and max BP are used twice: once as the raw values and once as
		// format arguments 0 and 1 of the localized text. The SP display is then set from the
		// session's current SP.
		SetBpWithOverlay( UserSession.CurrentBp, UserSession.MaxBp,
			string.Format( TextLocalizer.GetText( "=", string.Empty ), UserSession.CurrentBp, UserSession.MaxBp ) );
		SetSP( UserSession.GetCurrentSp() );

		// Stops any running loop before starting a new one, so repeated StartTimers calls leave a
		// single coroutine stepping the shared counters.
		if ( RecoveryCoroutine != null ) {
			StopCoroutine( RecoveryCoroutine );
		}
		RecoveryCoroutine = StartCoroutine( RecoverySpLoop() );
	}

	/// <summary>
	/// SP経過時間を取得
	/// </summary>
	public static TimeSpan GetSpElapsed() {
		// Returns the shared static span. The timer step sets it each tick to the time since the
		// last SP tick, and resets it to the carried seconds after a gain.
		return SpRecoverySpan;
	}

	/// <summary>
	/// SP経過時間を設定
	/// </summary>
	public static void SetSpElapsed( TimeSpan elapsed ) {
		SpRecoverySpan = elapsed;
	}

	// The header actions that the static show/hide calls hand to Access, created on first use.
	private static Action<CommonUI> ShowHeaderAction;
	/// <summary>
	/// Each delegate is assigned a static method on its first use and reused afterwards.
	/// OnTitleShown holds ShowMagicQuartzItemView, HideSpRoot holds HideSpRootAction, and
	/// OnHeaderShown holds HideRoot.
	/// </summary>
	private static Action<CommonUI> OnTitleShown;
	private static Action<CommonUI> HideSpRoot;
	private static Action<CommonUI> OnHeaderShown;

	/// <summary>
	/// Takes the instance as a parameter, so the cached delegate carries no per-call state.
	/// </summary>
	private static void ShowHeader2( CommonUI self ) {
		self.m_Header.SetActive( true );
	}

	private static void ShowMagicQuartzItemView( CommonUI self ) {
		self.m_MagicQuartzItem.SetActive( true );
	}

	private static void HideSpRootAction( CommonUI self ) {
		self.m_SPRoot.SetActive( false );
	}

	private static void HideRoot( CommonUI self ) {
		self.m_Root.SetActive( false );
	}

	/// <summary>
	/// BP比率
	/// </summary>
	public static float BpRate {
		// Reads the shared GageRatio. The setter is private, so only CommonUI code can change the
		// rate.
		get {
			return GageRatio;
		}
		private set {
			GageRatio = value;
		}
	}

	////////////////////////////////////////////////////////////
	/// public

	/// <summary>
	/// Start.
	/// </summary>
	private void Start() {
		// 鍵数表示情報を更新
		m_KeyNumText.text = NumberFormatter.Format( UserSession.UserId );

		// メニューボタン管理を登録
		m_ButtonGroup.onClickEvent += PlayButtonSound;

		// リダイレクト処理登録
		ButtonCallbacks[ 3 ] = ShowBpRecoveryPopup;     // 魔結晶

		// The stone "+" button is bound through SetButtonCallback by its ButtonId, unlike the slot
		// above, which is written into ButtonCallbacks directly.
		CommonUI.SetButtonCallback( CommonUI.ButtonId.StonePlus,    ShopManager.OpenShop );

		// These session events refresh this instance's BP/SP, counts and stone display whenever
		// the session reports a change.
		UserSession.OnStatusChanged += this.RefreshBpAndSp;
		UserSession.OnCountsChanged += this.RefreshCounts;
		UserSession.OnStoneChanged += this.SetStoneNumFromStatus;
	}

	/// <summary>
	/// ステータス文字列を取得
	/// </summary>
	public static string GetStatusText() {
		// The capture object carries the result out of the action: CaptureSpTimeText30 runs
		// against the instance and fills capturedTime. Because capturedTime starts empty, the
		// caller gets an empty string if the action is never run.
		CommonUI.SpTimeCapture capture = new CommonUI.SpTimeCapture();
		capture.capturedTime = string.Empty;
		CommonBehaviour<CommonUI>.Access( capture.CaptureSpTimeText30 );
		return capture.capturedTime;
	}

	/// <summary>
	/// 鍵文字列を取得
	/// </summary>
	public static string GetKeyText() {
		// Same capture pattern as GetStatusText, but filled by CaptureSpTimeText03.
		CommonUI.SpTimeCapture capture = new CommonUI.SpTimeCapture();
		capture.capturedTime = string.Empty;
		CommonBehaviour<CommonUI>.Access( capture.CaptureSpTimeText03 );
		return capture.capturedTime;
	}

	/// <summary>
	/// ヘッダー表示
	/// </summary>
	static public void ShowHeader() {
		// Caches the delegate on the first call, so later calls pass the same instance to Access.
		if ( ShowHeaderAction == null ) {
			ShowHeaderAction = ShowHeader2;
		}
		CommonBehaviour<CommonUI>.Access( ShowHeaderAction );
	}

	/// <summary>
	/// ヘッダー非表示
	/// </summary>
	static public void HideHeader() {
		// The reverse of ShowHeader: it deactivates the same m_Header object.
		CommonBehaviour<CommonUI>.Access( ( CommonUI self ) => {
			self.m_Header.SetActive( false );
		} );
	}

	/// <summary>
	/// ホーム表示
	/// </summary>
	static public void ShowHome() {
		CommonBehaviour<CommonUI>.Access( ( CommonUI self ) => {
			self.m_Home.SetActive( true );
		} );
	}

	/// <summary>
	/// BP表示
	/// </summary>
	static public void ShowMagicQuartzItem() {
		// ShowMagicQuartzItem and ShowMagicQuartz share OnTitleShown, so both do the same thing:
		// they activate m_MagicQuartzItem.
		if ( OnTitleShown == null ) {
			OnTitleShown = ShowMagicQuartzItemView;
		}
		CommonBehaviour<CommonUI>.Access( OnTitleShown );
	}

	/// <summary>
	/// 魔結晶表示
	/// </summary>
	public static void ShowMagicQuartz() {
		if ( OnTitleShown == null ) {
			OnTitleShown = ShowMagicQuartzItemView;
		}
		CommonBehaviour<CommonUI>.Access( OnTitleShown );
	}

	/// <summary>
	/// 魔結晶アイテム非表示
	/// </summary>
	private static void HideMagicQuartzItem2( CommonUI self ) {
		self.m_MagicQuartzItem.SetActive( false );
	}

	/// <summary>
	/// ガチャポイント表示
	/// </summary>
	private static void ShowGachaPoint2( CommonUI self ) {
		self.m_GachaPoint.SetActive( true );
	}

	/// <summary>
	/// SP表示
	/// </summary>
	static public void ShowSp() {
		// Showing the SP area also binds the SPPlus button to the SP recovery popup, so that
		// callback is set again on each call.
		CommonBehaviour<CommonUI>.Access( ( CommonUI self ) => {
			self.m_SPRoot.SetActive( true );
			CommonUI.SetButtonCallback( ButtonId.SPPlus, ShowSpRecoveryPopup );
		} );
	}

	/// <summary>
	/// SP非表示
	/// </summary>
	static public void HideSp() {
		// Caches HideSpRootAction in the same way as ShowHeader.
		if ( HideSpRoot == null ) {
			HideSpRoot = HideSpRootAction;
		}
		CommonBehaviour<CommonUI>.Access( HideSpRoot );
	}

	/// <summary>
	/// フッター非表示
	/// </summary>
	static public void HideFooter() {
	}

	/// <summary>
	/// 石非表示
	/// </summary>
	static public void HideStone() {
		CommonBehaviour<CommonUI>.Access( ( CommonUI self ) => {
			self.m_StoneRoot.SetActive( false );
		} );
	}

	/// <summary>
	/// 鍵非表示
	/// </summary>
	static public void HideKey() {
		CommonBehaviour<CommonUI>.Access( ( CommonUI self ) => {
			self.m_KeyRoot.SetActive( false );
		} );
	}

	/// <summary>
	/// 非表示
	/// </summary>
	static public void Hide() {
		// Hide and HideAll both deactivate m_Root through the one cached HideRoot delegate.
		if ( OnHeaderShown == null ) {
			OnHeaderShown = HideRoot;
		}
		CommonBehaviour<CommonUI>.Access( OnHeaderShown );
	}

	/// <summary>
	/// 全非表示
	/// </summary>
	public static void HideAll() {
		if ( OnHeaderShown == null ) {
			OnHeaderShown = HideRoot;
		}
		CommonBehaviour<CommonUI>.Access( OnHeaderShown );
	}

	/// <summary>
	/// フロントルートを取得
	/// </summary>
	static public Transform GetFrontRoot() {
		// Same capture pattern. The result stays null if CaptureFrontRoot27 is not run.
		CommonUI.FrontRootCapture capture = new CommonUI.FrontRootCapture();
		capture.CachedFrontRoot = null;
		CommonBehaviour<CommonUI>.Access( capture.CaptureFrontRoot27 );
		return capture.CachedFrontRoot;
	}

	/// <summary>
	/// BP回復ポップアップ表示
	/// </summary>
	private static void ShowBpPopup() {
		// Opens the recovery popup for the BattlePoint type and passes null as the second
		// argument.
		PopupManager.ShowRecoveryAlt( GameConfig.BattlePointType.BattlePoint, null );
	}

	/// <summary>
	/// ポイント数表示を更新
	/// </summary>
	public static void SetPointCount( int value ) {
		// The closure carries the value into RefreshQuartz05, which then runs against the instance
		// inside Access.
		CommonUI.MagicQuartz1Closure closure = new CommonUI.MagicQuartz1Closure();
		closure.Quartz1Value = value;
		CommonBehaviour<CommonUI>.Access( closure.RefreshQuartz05 );
	}

	/// <summary>
	/// 石数表示を更新
	/// </summary>
	public static void SetStoneCount( int value ) {
		CommonUI.MagicQuartz2Closure closure = new CommonUI.MagicQuartz2Closure();
		closure.Quartz2Value = value;
		CommonBehaviour<CommonUI>.Access( closure.ApplyQuartz2Text20 );
	}

	/// <summary>
	/// 魔結晶表示情報を更新します.
	/// <param name="bp">BP値.</param>
	/// <param name="nextTimeMillis">次のBPが付与される時間(ms)</param>
	/// <param name="globalTimeDifference">ローカルとサーバー時間の差</param>
	/// </summary>
	static public void SetKeyInfo( long bp, long nextTimeMillis, string globalTimeDifference ) {
		// All three arguments are copied into the closure before Access runs ApplyBpInfo, so the
		// action sees them as they were at this call.
		CommonUI.BpClosure closure = new CommonUI.BpClosure();
		closure.bp = bp;
		closure.nextTimeMillis = nextTimeMillis;
		closure.globalTimeDifference = globalTimeDifference;
		CommonBehaviour<CommonUI>.Access( closure.ApplyBpInfo );
	}

	/// <summary>
	/// 魔結晶表示情報を更新します.
	/// <param name="addBp">BP値.</param>
	/// <param name="time">timer(秒).</param>
	/// </summary>
	static public void AddBP( long addBp, float time ) {
		// The timer step calls this after a BP gain, passing the gained count and a time value.
		CommonUI.BpAdder adder = new CommonUI.BpAdder();
		adder.addBp = addBp;
		adder.time = time;
		CommonBehaviour<CommonUI>.Access( adder.ApplyAddBp );
	}

	/// <summary>
	/// 2つの文字列を保持
	/// </summary>
	private struct MenuEntry {
		/// <summary>
		/// A plain pair of strings. The setters are private, so values are set only through the
		/// constructor.
		/// </summary>
		private string firstText;
		private string secondText;

		/// <summary>
		/// Chaining to this() zero-initializes the fields first. Before C# 11, a struct constructor
		/// could not call the property setters until every field had been assigned.
		/// </summary>
		public MenuEntry( string first, string second ) : this() {
			First = first;
			Second = second;
		}

		public string First {
			get {
				return firstText;
			}
			private set {
				firstText = value;
			}
		}

		public string Second {
			get {
				return secondText;
			}
			private set {
				secondText = value;
			}
		}
	}

	/// <summary>
	/// BP/SP回復タイマー
	/// </summary>
	private sealed partial class TimerEnumerator : IEnumerator, IDisposable, IEnumerator<object> {
		/// <summary>
		/// LastBpTick and LastSpTick mark the last gain or the start, and elapsed time is measured
		/// from them. State is 0 when fresh, 1 while running, and -1 when finished or disposed.
		/// </summary>
		internal DateTime LastBpTick;
		internal DateTime LastSpTick;
		internal CommonUI Owner;
		internal object Current;
		internal bool IsDisposed;
		internal int State;

		/// <summary>
		/// The non-generic MoveNext runs MoveNext19. The generic Current and both
		/// IEnumerator.Current return the same field.
		/// </summary>
		bool IEnumerator.MoveNext() { return MoveNext19(); }
		object IEnumerator<object>.Current { get { return Current; } }
		/// <summary>
		/// Setting State to -1 makes the next MoveNext19 return through the default branch without
		/// doing any work.
		/// </summary>
		void IDisposable.Dispose() { IsDisposed = true; State = -1; }

		public bool MoveNext19() {
			// State is set to -1 before the switch, and 1 is stored only at the end. Case 0 stamps
			// both tick times at the start; case 1 keeps them.
			int state = this.State;
			this.State = -1;
			switch ( state ) {
			case 0:
				this.LastBpTick = DateTime.Now;
				this.LastSpTick = DateTime.Now;
				break;
			case 1:
				break;
			default:
				return true;
			}

			// BP only accrues below the maximum: the recovery time is the time since LastBpTick
			// plus the carried seconds.
			if ( UserSession.CurrentBp < UserSession.MaxBp ) {
				// 現在のタイムスパンを取得
				CommonUI.BpRecoveryTime = DateTime.Now - this.LastBpTick;

				// 持ち越し分を足す
				CommonUI.BpRecoveryTime += TimeSpan.FromSeconds( UserSession.BpCarrySeconds );

				// 持ち越し分を足して、回復間隔を過ぎていたら
				if ( CommonUI.BpRecoveryTime.TotalSeconds >= UserSession.BpRecoveryInterval ) {
					// 表示可能BP 小数点以下切り捨て
					int CNT = (int)CommonUI.GetSpRecoverySpan().TotalSeconds / UserSession.BpRecoveryInterval;

					// Caps the gain at the room left. For example, with current 8, max 10 and CNT
					// 3, CNT becomes 2 and CurrentBp ends at 10.
					if ( UserSession.CurrentBp + CNT > UserSession.MaxBp ) {
						CNT = UserSession.MaxBp - UserSession.CurrentBp;
					}
					UserSession.CurrentBp += CNT;

					// 現在のBPを表示
					CommonUI.AddBP( CNT, 1289.0f );

					// 現在の時刻を保持する
					this.LastBpTick = DateTime.Now;

					// Keeps the leftover beyond the last whole interval. For example, 350.7 s
					// truncates to 350, and 350 % 300 leaves a carry of 50.
					UserSession.BpCarrySeconds = (int)CommonUI.BpRecoveryTime.TotalSeconds % UserSession.BpRecoveryInterval;

					// Resets the recovery time to the carry, so the next step measures on from the
					// leftover seconds.
					CommonUI.BpRecoveryTime = TimeSpan.FromSeconds( UserSession.BpCarrySeconds );
				}

				// The countdown shows the interval minus the span.
				this.Owner.m_BPTimeText.text = CommonUI.FormatTimespan(
					TimeSpan.FromSeconds( UserSession.BpRecoveryInterval ) - CommonUI.GetSpRecoverySpan() );
			}

			// Also runs right after a gain that reaches the maximum. It resets the tick time, sets
			// the carry to 1 and shows a fixed time text.
			if ( UserSession.CurrentBp >= UserSession.MaxBp ) {
				CommonUI.BpRecoveryTime = TimeSpan.FromSeconds( 1211 );
				this.LastBpTick = DateTime.Now;
				UserSession.BpCarrySeconds = 1;

				this.Owner.m_BPTimeText.text = CommonUI.FormatAreaTime(
					TimeSpan.FromSeconds( 834 ) );
			}

			// 最大以下
			if ( UserSession.GetCurrentSp() < UserSession.MaxSp ) {
				// SP uses the same flow as BP. The time since LastSpTick is stored through
				// SetSpElapsed.
				CommonUI.SetSpElapsed( DateTime.Now - this.LastSpTick );

				CommonUI.SpRecoveryTime += TimeSpan.FromSeconds( UserSession.SpCarrySeconds );

				if ( CommonUI.GetBpRecoverySpan().TotalSeconds >= UserSession.SpRecoveryInterval ) {
					int CNT = (int)CommonUI.GetBpRecoverySpan().TotalSeconds / UserSession.SpRecoveryInterval;

					// Caps the SP gain at the maximum in the same way as the BP gain.
					if ( UserSession.CurrentSp + CNT > UserSession.MaxSp ) {
						CNT = UserSession.MaxSp - UserSession.GetCurrentSp();
					}
					UserSession.CurrentSp += CNT;

					CommonUI.SetSP( UserSession.GetCurrentSp() );

					this.LastSpTick = DateTime.Now;

					// Stores the leftover seconds as the SP carry, which SetSpElapsed then uses as
					// the new span.
					UserSession.SpCarrySeconds = (int)CommonUI.GetBpRecoverySpan().TotalSeconds % UserSession.SpRecoveryInterval;

					CommonUI.SetSpElapsed( TimeSpan.FromSeconds( UserSession.SpCarrySeconds ) );
				}

				this.Owner.m_SPTimeText.text = CommonUI.FormatTimespan(
					TimeSpan.FromSeconds( UserSession.SpRecoveryInterval ) - CommonUI.GetBpRecoverySpan() );
			}

			// At or above the SP maximum, the tick is reset, the carry is set to 1 and a fixed
			// countdown text is shown.
			if ( UserSession.CurrentSp >= UserSession.MaxSp ) {
				CommonUI.SpRecoveryTime = TimeSpan.FromSeconds( 1776 );
				this.LastSpTick = DateTime.Now;
				UserSession.SpCarrySeconds = 1;

				this.Owner.m_SPTimeText.text = CommonUI.FormatTimespan(
					TimeSpan.FromSeconds( 981 ) );
			}

			// Unity resumes this coroutine after the WaitForSeconds stored in Current.
			this.Current = new WaitForSeconds( 1423.0f );
			if ( !this.IsDisposed ) {
				// 1 is stored back here, so later steps skip case 0 and keep the tick times
				// from earlier steps when measuring.
				this.State = 1;
			}
			return true;
		}

		/// <summary>
		/// Has the same BP part as MoveNext19. In the SP part, SpRecoveryTime is built from the
		/// stored elapsed time plus the carry, and the countdown uses the stored elapsed time.
		/// </summary>
		public bool MoveNextSpPath() {
			int state = this.State;
			this.State = -1;
			switch ( state ) {
			case 0:
				this.LastBpTick = DateTime.Now;
				this.LastSpTick = DateTime.Now;
				break;
			case 1:
				break;
			default:
				return true;
			}

			if ( UserSession.CurrentBp < UserSession.MaxBp ) {
				// 現在のタイムスパンを取得
				CommonUI.BpRecoveryTime = DateTime.Now - this.LastBpTick;

				// 持ち越し分を足す
				CommonUI.BpRecoveryTime += TimeSpan.FromSeconds( UserSession.BpCarrySeconds );

				// 持ち越し分を足して、回復間隔を過ぎていたら
				if ( CommonUI.BpRecoveryTime.TotalSeconds >= UserSession.BpRecoveryInterval ) {
					// 表示可能BP 小数点以下切り捨て
					int CNT = (int)CommonUI.GetSpRecoverySpan().TotalSeconds / UserSession.BpRecoveryInterval;

					if ( UserSession.CurrentBp + CNT > UserSession.MaxBp ) {
						CNT = UserSession.MaxBp - UserSession.CurrentBp;
					}
					UserSession.CurrentBp += CNT;

					// 現在のBPを表示
					CommonUI.AddBP( CNT, 1459.0f );

					// 現在の時刻を保持する
					this.LastBpTick = DateTime.Now;

					UserSession.BpCarrySeconds = (int)CommonUI.BpRecoveryTime.TotalSeconds % UserSession.BpRecoveryInterval;

					CommonUI.BpRecoveryTime = TimeSpan.FromSeconds( UserSession.BpCarrySeconds );
				}

				this.Owner.m_BPTimeText.text = CommonUI.FormatTimespan(
					TimeSpan.FromSeconds( UserSession.BpRecoveryInterval ) - CommonUI.GetSpRecoverySpan() );
			}

			if ( UserSession.CurrentBp >= UserSession.MaxBp ) {
				CommonUI.BpRecoveryTime = TimeSpan.FromSeconds( 424 );
				this.LastBpTick = DateTime.Now;
				UserSession.BpCarrySeconds = 1;

				this.Owner.m_BPTimeText.text = CommonUI.FormatTimespan(
					TimeSpan.FromSeconds( 276 ) );
			}

			// 最大以下
			if ( UserSession.GetCurrentSp() < UserSession.MaxSp ) {
				CommonUI.SetSpElapsed( DateTime.Now - this.LastSpTick );

				// For example, 70 s elapsed plus a carry of 20 gives 90, so with a 60 s interval
				// CNT is 1.
				CommonUI.SpRecoveryTime = CommonUI.GetSpElapsed() + TimeSpan.FromSeconds( UserSession.SpCarrySeconds );

				if ( CommonUI.SpRecoveryTime.TotalSeconds >= UserSession.SpRecoveryInterval ) {
					int CNT = (int)CommonUI.SpRecoveryTime.TotalSeconds / UserSession.SpRecoveryInterval;

					if ( UserSession.GetCurrentSp() + CNT > UserSession.MaxSp ) {
						CNT = UserSession.MaxSp - UserSession.CurrentSp;
					}

					UserSession.CurrentSp += CNT;
					CommonUI.SetSP( UserSession.CurrentSp );
					this.LastSpTick = DateTime.Now;
					UserSession.SpCarrySeconds = (int)CommonUI.GetBpRecoverySpan().TotalSeconds % UserSession.SpRecoveryInterval;
					CommonUI.SpRecoveryTime = TimeSpan.FromSeconds( UserSession.SpCarrySeconds );
				}

				this.Owner.m_SPTimeText.text = CommonUI.FormatTimespan(
					TimeSpan.FromSeconds( UserSession.SpRecoveryInterval ) - CommonUI.GetSpElapsed() );
			}

			if ( UserSession.CurrentSp >= UserSession.MaxSp ) {
				CommonUI.SpRecoveryTime = TimeSpan.FromSeconds( 492 );
				this.LastSpTick = DateTime.Now;
				// Unlike MoveNext19, the SP carry at the maximum is reset to 0 here rather than 1.
				UserSession.SpCarrySeconds = 0;
				this.Owner.m_SPTimeText.text = CommonUI.FormatAreaTime(
					TimeSpan.FromSeconds( 1533 ) );
			}

			this.Current = new WaitForSeconds( 165.0f );
			if ( !this.IsDisposed ) {
				this.State = 1;
			}
			return true;
		}

		/// <summary>
		/// These private accessors all return the same Current field as the interface properties.
		/// </summary>
		private object GetCurrentObject2() {
			return this.Current;
		}

		object IEnumerator.Current {
			get {
				return this.Current;
			}
		}

		/// <summary>
		/// The enumerator cannot be rewound, so a fresh timer needs a new enumerator.
		/// </summary>
		public void Reset() {
			throw new NotSupportedException();
		}

		private object GetCurrentGeneric() {
			return this.Current;
		}

		private object GetCurrentBoxed() {
			return this.Current;
		}
	}
}
