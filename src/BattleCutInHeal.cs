/*
 * Shows a battle cut-in in which an injured character asks for healing, and reacts to long-press,
 * tap and horizontal-flick input. FirstInitialize builds the effect and cut-in objects once.
 * Initialize(Hashtable) stores the character, its ID, the request data and the callbacks. disp
 * resets every visual, loads the character's request and thanks messages and shows the character
 * with a pained face. TimeLine then runs the OpenProduction coroutine. The input handlers only set
 * flags and toggle effects, so a coroutine must poll m_TapEnd and m_LongPressEnd to react to them.
 * The text and character fades wait on flags raised inside UtilBattle.ChangeValue callbacks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// ヒールの演出処理をまとめたクラス
/// </summary>
public partial class BattleCutInHeal : BattleCutInBase
{
	// キャラ登場のアニメーションを持つカットインオブジェクト
	[SerializeField]
	CutInChild m_StartAnimCutInChild;

	// キャラのLongButton
	[SerializeField]
	UtilLongPress m_CharaLongButton;

	/// <summary>
	/// disp and OnTap switch this button's interactable off, while DispTextArea and CloseText show
	/// and hide its object.
	/// </summary>
	[SerializeField]
	[Header("テキスト周り")]
	//メインボタン
	UtilButton m_TapButton;

	//テキスト
	[SerializeField]
	Text m_TextName;
	[SerializeField]
	Text m_TextMessage;

	// メッセージのテキストエリア
	[SerializeField]
	CanvasGroup m_TextAreaGroup;
	// テキストのマスク
	[SerializeField]
	CanvasGroup m_TextMaskGroup;

	[SerializeField]
	UtilObjectMove m_Arrow;

	//操作示唆
	[SerializeField]
	[Header("操作示唆")]
	GameObject m_HealHelpImg;
	
	//エフェクトプレハブ
	[SerializeField]
	[Header("エフェクトのプレハブ")]
	GameObject m_HealTouchPosEffPref;
	[SerializeField]
	GameObject m_HealTouchEffPref;
	[SerializeField]
	GameObject m_HealEndEffPref;
	
	//エフェクトを配置する親オブジェクト
	[SerializeField]
	[Header("エフェクトを配置する親オブジェクト")]
	Transform m_Order10Trans;
	[SerializeField]
	Transform m_Order110Trans;
	
	//キャラを配置する親オブジェクト CharaRenderTexture
	[SerializeField]
	CanvasGroup m_CharaParentGroup;
	//敵/キャラ登場演出のプレハブ
	[SerializeField]
	protected GameObject m_CutInEnemyApperPref;
	
	//背景
	[SerializeField]
	CanvasGroup m_BackGroundGroup;
	
	//レンダーテクスチャ
	[SerializeField]
	RawImage m_CharaRawImg;

	//ロングプレス完了フラグ
	bool m_LongPressEnd = false;
	
	//エフェクトオブジェクト
	protected GameObject m_HealTouchPosEff;
	/// <summary>
	/// StartLongPress reads this object's activeSelf to tell whether a press is already running, so
	/// it doubles as the press-in-progress state. HealingEffectActive always toggles it together
	/// with m_HealTouchPosEff.
	/// </summary>
	protected GameObject m_HealTouchEff;
	protected GameObject m_HealEndEff;
	
	//カットインオブジェクト
	CutInChild m_CutInChild;
	
	//回復リクエストのメッセージ
	CharaMessage m_HealRequestMsg;
	/// <summary>
	/// Both stay null when the master table has no row of the matching type for m_CharaID. disp
	/// then shows empty text, and EndPress leaves the text unchanged.
	/// </summary>
	CharaMessage m_HealTHANKMsg;
	
	//キャラID
	protected uint m_CharaID;
	
	//タップしたか判定するフラグ
	bool m_TapEnd = false;
	
	//キャラ
	StoryChara m_Chara;
	
	//ヒールリクエストに必要なハッシュ
	Hashtable m_RequestHash = null;
	//ヒールリクエストのAPI呼ぶ場所
	System.Action<Hashtable, System.Action> m_APIHeal;
	
	//ヒール拒否コールバック
	System.Action m_RejectHealCallback = null;

	//表情インデックス
	int SMILE_FACE_NO = 4;
	/// <summary>
	/// Face index passed to StoryChara.Show when disp brings the character on.
	/// </summary>
	int PAINFUL_FACE_NO = 5;

	/// <summary>
	/// 最初の1回だけ初期化
	/// </summary>
	public override void FirstInitialize()
	{
		base.FirstInitialize();

		//エフェクト登録
		m_HealTouchPosEff = (GameObject)Instantiate( m_HealTouchPosEffPref );
		// Each prefab is instantiated once here and reused; disp and HealingEffectActive only
		// switch them on and off. The touch-position and end effects go under m_Order110Trans, the
		// touch effect under m_Order10Trans.
		UtilBattle.AttachObject( m_HealTouchPosEff, m_Order110Trans );
		m_HealTouchEff = (GameObject)Instantiate( m_HealTouchEffPref );
		UtilBattle.AttachObject( m_HealTouchEff, m_Order10Trans );
		m_HealEndEff = (GameObject)Instantiate( m_HealEndEffPref );
		UtilBattle.AttachObject( m_HealEndEff, m_Order110Trans );

		//カットイン登録
		m_CutInChild = ((GameObject)Instantiate( m_CutInEnemyApperPref )).GetComponent<CutInChild>();
		// The cut-in built from m_CutInEnemyApperPref is parented to this object, so disp and hide
		// can hide it.
		UtilBattle.AttachObject( m_CutInChild.gameObject, transform );

		// リクエストメッセージ
		m_HealRequestMsg = null;
		m_HealTHANKMsg = null;
	}

	/// <summary>
	/// 解放
	/// </summary>
	public override void Release()
	{
	}

	/// <summary>
	/// 引数付きの初期化（継承先で使用する）
	/// </summary>
	public override void Initialize( Hashtable hash, System.Action endCallback = null )
	{
		// charaName and APIHeal are read without a ContainsKey check. A missing key yields null
		// from the Hashtable, which leaves the name null and m_APIHeal null.
		m_TextName.text = (string)hash["charaName"];

		// ストーリーキャラクターの表示
		m_Chara = null;
		if ( hash.ContainsKey( "chara" ) )
		{
			m_Chara = (StoryChara)hash["chara"];

			// キャラクターの親オブジェクトに親子付けする
			RectTransform rectTrans = m_Chara.GetComponent<RectTransform>();
			UtilBattle.AttachStoryCharaObject( rectTrans.gameObject, m_CharaParentGroup.transform );
			// The character is parented under m_CharaParentGroup at x 667 with scale 0.75, then
			// kept inactive until disp activates it.
			rectTrans.anchoredPosition3D = new Vector3( 667, 0, 0 );
			m_Chara.transform.localScale = new Vector3( 0.75f, 0.75f, 1 );

			m_Chara.gameObject.SetActive( false );
		}
		//リクエスト用ハッシュ
		if ( hash.ContainsKey( "requestHash" ) )
		{
			// m_RequestHash and m_RejectHealCallback are only assigned when their keys exist and
			// are not cleared first. An absent key therefore keeps the value from an earlier
			// Initialize.
			m_RequestHash = (Hashtable)hash["requestHash"];
		}
		//APIの参照
		m_APIHeal = (System.Action<Hashtable,System.Action>)hash["APIHeal"];
		//ヒール拒否時にコールするコールバック
		if ( hash.ContainsKey( "rejectHealCallback" ) )
		{
			m_RejectHealCallback = (System.Action)hash["rejectHealCallback"];
		}

		//キャラID取得
		m_CharaID = 0;
		if ( hash.ContainsKey( "charaID" ) )
		{
			// Unboxing to uint needs the stored value to be a boxed uint; a boxed int here throws
			// InvalidCastException. Without the key the ID stays 0.
			m_CharaID = (uint)hash["charaID"];
		}

		//初期化
		Initialize( endCallback );
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public override void Initialize( System.Action endCallback = null )
	{
		base.Initialize( endCallback );
	}

	/// <summary>
	/// 表示
	/// </summary>
	public override void disp()
	{
		//演出系処理初期化
		HealingEffectActive( false );
		// Resets everything an earlier showing may have left on: the effects, both buttons, the
		// help image and the render image. It also sets the three canvas groups to alpha 0.
		m_HealEndEff.SetActive( false );
		m_TapButton.interactable = false;
		m_CharaLongButton.interactabale = false;
		m_TapButton.gameObject.SetActive( false );
		SetActiveHealHelp( false );
		m_CharaRawImg.gameObject.SetActive( false );
		m_TextAreaGroup.alpha = 0;
		m_TextMaskGroup.alpha = 0;
		m_CharaParentGroup.alpha = 0;
		m_CutInChild.hide();

		// 開幕アニメーション リセット
		((Behaviour)m_StartAnimCutInChild.AnimatorData).enabled = true; // アニメーターのが3D用なので
		m_StartAnimCutInChild.StopAnim();	// 表示は一旦オフ

		//ヒールリクエストメッセージの取得
		List<CharaMessage> selectMsgList = MasterTable<CharaMessage>.GetList();
		// Messages are filtered to m_CharaID. Type 13 then becomes the request text and type 14
		// the thanks text; Find returns null when no row matches.
		List<CharaMessage> msgs = selectMsgList.FindAll( x => x.CharaId == m_CharaID );
		if ( msgs != null )
		{
			m_HealRequestMsg = msgs.Find( x => x.MessageType == 13 );
			m_HealTHANKMsg = msgs.Find( x => x.MessageType == 14 );
		}
		if ( m_HealRequestMsg != null )
		{
			ChangeMessage( m_HealRequestMsg.Message );
		}
		else
		{
			ChangeMessage( string.Empty );
		}
		UtilBattle.PlayVoice( BattleConfig.VoiceId.Injured, m_CharaID );

		// Clearing the flag lets a new showing start a fresh long press. LongPress sets it, and
		// EndPress skips its reset while it is true.
		m_LongPressEnd = false;
		base.disp();

		// m_Chara is dereferenced without a check, so Initialize must have received a chara entry
		// before disp. After base.disp the character is shown with the pained face at (667, 101,
		// 0).
		m_Chara.gameObject.SetActive( true );
		m_Chara.transform.localScale = new Vector3( 0.75f, 0.75f, 1 );
		m_Chara.Show( PAINFUL_FACE_NO, new Vector3( 667, 101, 0 ), 0, false );
	}

	/// <summary>
	/// 非表示
	/// </summary>
	public override void hide() { m_CutInChild.hide(); base.hide(); }

	/// <summary>
	/// 演出のタイムライン
	/// </summary>
	protected override IEnumerator TimeLine()
	{
		// the whole copy of this timeline (BattleCutInHeal.OpenProduction.cs); the lines below hold garbled waits
		yield return StartCoroutine( OpenProduction() );
		yield break;

		//チュートリアルの場合はタッチガード
		if ( TutorialManager.IsTutorialPending && !SingletonMonoBehaviour<TutorialManager>.Instance.IsBattleCheck( TutorialManager.BattleCheckKind.AreaReward ) )
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.ShowTouchGuard();
		}

		//背景表示
		yield return StartCoroutine( UtilBattle.ChangeValue( 1846, 1878, 643, ( float value ) =>
		{
			m_BackGroundGroup.alpha = value;
		} ));

		//カットイン表示
		m_CutInChild.disp( false );
		SoundManager.PlaySE( 5075 );
		bool animEnd = false;
		while ( !animEnd )
		{
			animEnd = m_CutInChild.CheckEnd();
			yield return null;
		}

		yield return UtilBattle.CreateWaitForSeconds( 675 );

		m_CutInChild.hide();
		yield return null;

		bool startAnimEnd = false;

		DispTextArea();
		UtilBattle.PlayVoice( BattleConfig.VoiceId.Tap, m_CharaID );
		m_StartAnimCutInChild.PlayAnim( "0%", 434 );
		while ( !startAnimEnd )
		{
			startAnimEnd = m_StartAnimCutInChild.CheckEnd();
			yield return null;
		}

		m_StartAnimCutInChild.StopAnim();
		((Behaviour)m_StartAnimCutInChild.AnimatorData).enabled = true; // アニメーターのが3D用なので

		//チュートリアルの場合
		if ( TutorialManager.IsTutorialPending )
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.TutorialBattleDesc( TutorialManager.BattleCheckKind.Recovery );
		}

		m_TapButton.interactable = true;
		m_TapEnd = false;
		bool tapEnd = true;
		
		//フリック判定
		while (true)
		{
			if ( IsEnableFlick() )
			{
				tapEnd = CheckFlick();
				if ( tapEnd )
				{
					StartCoroutine( RejectHealAction() );
					yield break;
				}
			}
			if ( m_TapEnd )
			{
				yield return StartCoroutine( CloseTextArea() );
				break;
			}
			yield return null;
		}
		
		//仲間選択可能
		m_CharaLongButton.interactabale = true;
		SetActiveHealHelp( true );
		bool heal = false;
		//どちらかが押されるまでループ
		while ( true )
		{
			if ( IsEnableFlick() )
			{
				tapEnd = CheckFlick();
				if ( tapEnd )
				{
					StartCoroutine( RejectHealAction() );
					yield break;
				}
			}
			if ( m_LongPressEnd )
			{
				//ヒールを選択したときの処理
				m_APIHeal( m_RequestHash, delegate()
				{
					heal = true;
				} );
				SetActiveHealHelp( false );
				m_CharaLongButton.interactabale = false;
				SoundManager.PlaySE(100,false);
				m_HealEndEff.SetActive( true );
				yield return UtilBattle.CreateWaitForSeconds( 1188 );
				break;
			}
			yield return null;
		}
		
		//ヒールリクエストが通ったときの処理
		//感謝の言葉
		m_Chara.SetForm( 0 );
		m_Chara.SetFace( SMILE_FACE_NO );
		UtilBattle.PlayVoice( BattleConfig.VoiceId.Text1, m_CharaID );
		if ( m_HealTHANKMsg != null )
		{
			ChangeMessage( m_HealTHANKMsg.ReadMessageTextValue() );
		}
		else
		{
			ChangeMessage( string.Empty );
		}
		yield return StartCoroutine( OpenTextArea() );
		//ヒールの通信完了待ち
		while ( !heal ) { yield return null; }
		//タップしたらバトルへ戻る
		m_TapButton.interactable = true;
		m_TapEnd = false;
		while (true)
		{
			if ( m_TapEnd )
			{
				//テキスト閉じる
				CloseText();
				yield return StartCoroutine( CharaHide() );
				//終わる
				End();
				yield break;
			}
			yield return null;
		}
	}

	/// <summary>
	/// 拒否処理
	/// </summary>
	private IEnumerator RejectHealAction()
	{
		//拒否
		RejectHeal();
		//キャラ消える演出始めといて
		StartCoroutine( CharaBackHide() );
		// CharaBackHide is started without waiting, so its fade of the character and text runs
		// alongside CharaHide's background fade. End runs once CharaHide completes.
		yield return StartCoroutine( CharaHide() );
		End();
	}
	//ヒール拒否処理
	void RejectHeal()
	{
		// Plays sound 32 and notifies the caller through the optional reject callback. It then
		// locks the long press and hides the tap button.
		SoundManager.PlaySE( 32, false );
		//拒否コールバック
		if ( m_RejectHealCallback != null )
		{
			m_RejectHealCallback();
		}
		//閉じて
		m_CharaLongButton.interactabale = false;
		CloseText();		
	}

	/// <summary>
	/// キャラクターを非表示にする
	/// </summary>
	IEnumerator CharaHide()
	{
		CloseText();	//テキスト閉じて
		// The background's alpha animation runs with 0, BG_COLOR_ALPHA and 0.3 and is waited on
		// before the render image is hidden. Passing null means no object is destroyed.
		yield return StartCoroutine( m_BackGroundGroup.DoAlphaAnimation( 0, BattleConfig.BG_COLOR_ALPHA, 0.3f ) );
		HideCharaRenderTex( null );
	}
	/// <summary>
	/// キャラクター関連の見た目消す
	/// </summary>
	IEnumerator CharaBackHide()
	{
		//レンダーテクスチャ閉じて
		bool end = false;
		// Fades the character group from its current alpha to 0 over 0.3, while the text groups
		// take 1 minus that value; for example, 0.25 gives a text alpha of 0.75. The loop ends
		// only when the callback sees a value of 0 or less.
		StartCoroutine( UtilBattle.ChangeValue( m_CharaParentGroup.alpha, 0, 0.3f, ( float x ) =>
		{
			m_CharaParentGroup.alpha = x;
			//文字も
			m_TextAreaGroup.alpha = 1 - x;
			m_TextMaskGroup.alpha = 1 - x;

			if ( x <= 0 ) { end = true; }
		} ) );
		while ( !end ) { yield return null; }
	}
	// キャラを非表示にする
	void HideCharaRenderTex( GameObject renderTexObj )
	{
		m_CharaRawImg.gameObject.SetActive( false );
		// Only a non-null object is destroyed; the raw image is hidden either way.
		if ( renderTexObj != null )
		{
			Destroy( renderTexObj );
		}
	}

	/// <summary>
	/// テキスト表示
	/// </summary>
	private IEnumerator OpenTextArea()
	{
		// Text alpha rises from 0 to BG_COLOR_ALPHA over 0.5 while the character group takes 1
		// minus it. The wait ends, and the tap button and arrow appear, only once the callback
		// receives a value at or above BG_COLOR_ALPHA.
		bool end = false;
		//テキスト演出
		StartCoroutine( UtilBattle.ChangeValue( 0, BattleConfig.BG_COLOR_ALPHA, 0.5f, ( float value ) =>
		{
			//テキストの透明度変更
			m_TextAreaGroup.alpha = value;
			m_TextMaskGroup.alpha = value;
			//レンダーテクスチャの変更
			m_CharaParentGroup.alpha = 1 - value;

			if ( value >= BattleConfig.BG_COLOR_ALPHA )
			{
				DispTextArea();
				end = true;
				return;
			}
		} ) );
		while ( !end ) { yield return null; }
	}
	/// <summary>
	/// テキスト表示側
	/// </summary>
	void DispTextArea()
	{
		// The arrow bounces between y -320 and -330 with 0.7 as the timing argument, keeping its
		// current x.
		m_TapButton.gameObject.SetActive( true );
		//矢印アニメーション
		m_Arrow.UpDown( new Vector3( m_Arrow.transform.localPosition.x, -320 ), new Vector3( m_Arrow.transform.localPosition.x, -330 ), 0.7f );
	}

	/// <summary>
	/// テキスト非表示
	/// </summary>
	private IEnumerator CloseTextArea()
	{
		bool end = false;
		// The tap button is hidden at once, before the text groups fade from BG_COLOR_ALPHA to 0
		// over 0.5. The wait ends when the callback sees 0 or less.
		CloseText();
		//テキスト演出
		StartCoroutine( UtilBattle.ChangeValue( BattleConfig.BG_COLOR_ALPHA, 0, 0.5f, ( float value ) =>
		{
			//テキストの透明度変更
			m_TextAreaGroup.alpha = value;
			m_TextMaskGroup.alpha = value;
			if ( value <= 0 )
			{
				end = true;
			}
		} ) );
		while ( !end ) { yield return null; }
	}
	/// <summary>
	/// テキスト非表示側
	/// </summary>
	private void CloseText()
	{
		m_TapButton.gameObject.SetActive( false );
	}

	/// <summary>
	/// タップ時
	/// </summary>
	public void OnTap()
	{
		// Only raises the flag for a polling coroutine. Switching interactable off keeps a second
		// tap out until the button is re-enabled.
		m_TapEnd = true;
		m_TapButton.interactable = false;
	}
	
	/// <summary>
	/// ロングプレス開始
	/// </summary>
	public void StartLongPress()
	{
		// The looping sound 30 and the effects start only while the touch effect is off, so later
		// calls just move the position effect.
		if ( !m_HealTouchEff.activeSelf )
		{
			SoundManager.PlaySE( 30, true );
			HealingEffectActive( true );
		}
		Vector2 pos = InputManager.GetTouchPos( 0 );
		// Touch 0 is converted from screen to world space through the main camera, and its z is
		// flattened to 0.
		Vector3 worldPos = Camera.main.ScreenToWorldPoint( pos );
		worldPos = new Vector3( worldPos.x, worldPos.y, 0 );
		m_HealTouchPosEff.transform.position = worldPos;
	}
	/// <summary>
	/// ロングプレス完了
	/// </summary>
	public void LongPress()
	{
		// Stops the looping group 30, hides the press effects and raises m_LongPressEnd for the
		// waiting coroutine.
		SoundManager.StopSEGroup( 30, false );
		HealingEffectActive( false );
		m_LongPressEnd = true;
	}
	/// <summary>
	/// ロングプレス中
	/// </summary>
	public void LongPressing()
	{
		if ( m_LongPressEnd ) { return; }
	}
	/// <summary>
	/// ロングプレス途中で離した時
	/// </summary>
	public void EndPress()
	{
		// A release after LongPress changes nothing. An earlier release stops the sound, hides the
		// effects and restores the request message if one exists.
		if ( !m_LongPressEnd )
		{
			SoundManager.StopSEGroup( 30, false );
			HealingEffectActive( false );
			//仲間選択開始のメッセージ
			if ( m_HealRequestMsg != null )
			{
				ChangeMessage( m_HealRequestMsg.Message );
			}
		}
	}
	//フリックの判定
	bool IsEnableFlick()
	{
		// A flick counts only when the InputManager instance exists, touch 0 reports a flick, no
		// screen fade is running and the game clock scale is above 0.
		return SingletonMonoBehaviour<InputManager>.SharedInstanceSet &&
				InputManager.IsFlick( 0 ) &&
				!ScreenManager.FadeActive &&
				GameClock.Scale > 0;
	}
	bool CheckFlick()
	{
		// Only left and right flicks return true; any other direction returns false.
		switch ( InputManager.GetFlickDir( 0 ) )
		{
			case VirtualJoystick.Direction.Left:
			case VirtualJoystick.Direction.Right:
			return true;
		}
		return false;
	}

	// テキスト 更新
	void ChangeMessage(string message)
	{
		m_TextMessage.text = message;
	}
	// ヒールエフェクトのオン・オフ
	void HealingEffectActive( bool active )
	{
		// The touch effect and the position effect are always switched together.
		m_HealTouchEff.SetActive( active );
		m_HealTouchPosEff.SetActive( active );
	}
	// ヒール操作示唆の表示・非表示
	void SetActiveHealHelp( bool active )
	{
		m_HealHelpImg.SetActive( active );
	}
}
