/*
 * Runs the game option menu. Init creates volume sliders and notification on/off sliders at
 * placeholder positions, wires the text speed toggle group and the two buttons, fills localized
 * labels and requests the notification setting from the server. Sliders and toggles write straight
 * into the shared option object from UserSession, so sound changes are heard at once. Start
 * snapshots those options into m_Data, and OnExit writes the snapshot back, so undecided edits are
 * dropped. The decision button saves the options, refreshes the snapshot and then posts the
 * receive flag to the server. A failed fetch returns to the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ゲームオプション
/// </summary>
public class OptionGameOption : BaseMenu
{
	#region メンバ変数

	//-----------------------------
	// プライベート静的メンバ変数
	//-----------------------------

	#region プライベート静的メンバ変数

	private const string URL_GET_OPTION_SETTING = "option/getOptionSetting";
		// オプション取得API
	private const string URL_UPDATE_OPTION_SETTING = "option/updateOptionSetting";
		// オプション更新API
	private const string PARAM_USER_ID = "userID";
		// パラメータ：ユーザーID
	private const string PARAM_RECEIVE_FLG = "receiveFlg";
		// パラメータ：受信フラグ
	private const string TEXTKEY_TITLE = "option_gameoption_title";
		// タイトルテキスト

	#endregion //プライベート静的メンバ変数

	//-----------------------------
	// プライベートメンバ変数
	//-----------------------------

	#region プライベートメンバ変数

	[SerializeField, Header("--スクロール領域")]
	private RectTransform m_TrnsScroll = null;
		// スクロール領域

	[SerializeField, Header("--パラメータスライダーパーツ座標")]
	private Transform m_TrnsPrmParts = null;
		// パラメータスライダーパーツ座標

	[SerializeField, Header("--ON/OFFスライダープレハブパーツ座標")]
	private Transform m_TrnsOnOffParts = null;
		// ON/OFFスライダープレハブパーツ座標

	[SerializeField, Header("--パラメータスライダープレハブ")]
	private GameOptionParameterSlider m_SldrPrmOrgn = null;
		// パラメータスライダー本体

	[SerializeField, Header("--ON/OFFスライダープレハブ")]
	private GameOptionOnOffSlider m_SldrFlgOrgn = null;
		// ON/OFFスライダー本体

	[SerializeField, Header("--テキストボタングループ")]
	private ToggleGroupContents m_ToggleGroupContents = null;
		// テキストボタングループ

	[SerializeField, Header("--デフォルトボタン")]
	private UtilButton m_ButonDefault = null;
		// デフォルトボタン

	[SerializeField, Header("--決定ボタン")]
	private UtilButton m_ButonDecision = null;
		// 決定ボタン

	[SerializeField, Header("--外部テキスト")]
	private Text[] m_Texts = null;
		// 外部テキスト
	private GameOptionParameterSlider[]
		m_Prms = new GameOptionParameterSlider[(int)ParameterSliderKind.Count];
		// スライダー本体
	private GameOptionOnOffSlider[]
		m_Flgs = new GameOptionOnOffSlider[(int)OnOffSliderKind.Count];
		// スライダー本体
	private PreferenceStore m_Data = null;
		// データ（戻るときのため保持用）
	private MenuPanelData m_LocalPushInfo;
		// LocalPush通知情報管理
	private MenuPanelData m_LocalPushInfoWK;
		// LocalPush通知情報管理作業用

	#endregion //プライベートメンバ変数

	#endregion //メンバ変数

	/// <summary>
	/// スライダー変更時に呼び出す(BGM)
	/// </summary>
	/// <param name="Arg_value">変更値</param>
	private void ChangeValueSlider_BGM(float Arg_value)
	{
		// 共通ゲームシステム保持クラスの更新
		UserSession.GetGameOptionData().Interval = (uint)Arg_value;
		// サウンド音量情報を再設定する
		SoundManager.SetVolume();
	}//ChangeValueSlider_BGM()

	/// <summary>
	/// スライダー変更時に呼び出す(サウンド)
	/// </summary>
	/// <param name="Arg_value">変更値</param>
	private void ChangeValueSlider_SE(float Arg_value)
	{
		// 共通ゲームシステム保持クラスの更新
		UserSession.GetGameOptionData().Quota = (uint)Arg_value;
		// サウンド音量情報を再設定する
		SoundManager.SetVolume();
	}//ChangeValueSlider_SE()

	/// <summary>
	/// スライダー変更時に呼び出す(ボイス)
	/// </summary>
	/// <param name="Arg_value">変更値</param>
	private void ChangeValueSlider_Voice(float Arg_value)
	{
		// 共通ゲームシステム保持クラスの更新
		UserSession.GetGameOptionData().Timeout = (uint)Arg_value;
		// サウンド音量情報を再設定する
		SoundManager.SetVolume();
	}//ChangeValueSlider_Voice()

	// セクション
	private static readonly string[] OBJNAME_PRM =
	{
		"option_gameoption_section_bgm"
		,"option_gameoption_section_se"
		,"option_gameoption_section_voice"
	};

	// オンオフスライダー本体
	private static readonly string[] OBJNAME_FLG =
	{
		"option_gameoption_section_notice_operation",
		"option_gameoption_section_notice_BP",
		"option_gameoption_section_notice_SP"
	};

	// カテゴリ(外部テキスト)
	private static readonly string[] categoryArgKeyArea = new string[]
	{
		// ボリューム
		"option_gameoption_section_sound",
		"option_gameoption_category_gameoption",
		// テキスト速度
		"option_gameoption_section_textspeed",
		"option_gameoption_category_notice",
		"option_gameoption_button_highfast",
		"option_gameoption_button_fast",
		"option_gameoption_button_normal",
		"option_gameoption_button_low",
		// デフォルト
		"option_gameoption_button_defaultsetting",
		// 決定
		"option_gameoption_button_dcision",
	};

	/// <summary>
	/// Opaque dark grey for unselected text speed labels: each colour channel is 80 of 255, which
	/// is about 0.31 once the Color32 is converted to Color.
	/// </summary>
	private static readonly Color DisableColor = new Color32 (80, 80, 80, 0xFF);

	/// <summary>
	/// スライダー変更時に呼び出す(テキスト速度)
	/// </summary>
	/// <param name="Arg_enable">変更後の状態</param>
	/// <param name="Arg_isInit">初期設定か</param>
	/// <param name="Arg_id">変更するボタンのid</param>
	private void ChangeValueGroup_TextSpeed(bool Arg_enable, bool Arg_isInit, int Arg_id)
	{
		// テキストボタンの状態を反映する
		if (m_ToggleGroupContents.Contents [Arg_id].LabelText)
		{
			// 状態に合わせて色合いを変更する
			m_ToggleGroupContents.Contents [Arg_id].LabelText.color = Arg_enable ? Color.white : DisableColor;
			// テキストボタン下線表示
			if (m_ToggleGroupContents.Contents [Arg_id].UnderLine) 
			{
				// The underline is only touched when a label exists, and it is shown only while
				// the toggle is selected.
				m_ToggleGroupContents.Contents [Arg_id].UnderLine.enabled = Arg_enable;
			}
		}

		// Only a real user selection changes the stored mode; deselection events and setup calls
		// with Arg_isInit true just recolour. The toggle index is cast directly to QualityMode, so
		// toggle order must match that enum: selecting toggle 2 stores (QualityMode)2.
		if (Arg_enable == true && Arg_isInit == false)
		{
			// 共通ゲームシステム保持クラスの更新
			UserSession.GetGameOptionData().Mode = (PreferenceStore.QualityMode) Arg_id;
		}
	}

	public override void Init(Dictionary<string, object> from)
	{
        base.Init(from);

		// Prm
		RectTransform[] child_trnes = m_TrnsPrmParts.GetComponentsInChildren<RectTransform> ();
		// Each parameter kind gets a slider placed at a placeholder child. The index is i + 1
		// because GetComponentsInChildren returns the parent's own RectTransform first when it has
		// one. The placeholders must therefore follow it in BGM, SE, Voice order.
		for (var i = (int)ParameterSliderKind.BGM; i < (int)ParameterSliderKind.Count; i++) 
		{
			m_Prms [i] = CreateParameterSlider ((ParameterSliderKind)i, child_trnes [i + 1]);
		}

		// Flg
		child_trnes = m_TrnsOnOffParts.GetComponentsInChildren<RectTransform> ();
		// Same placement rule for on/off sliders. The loop ends at OnOffSliderKind.Count, so the
		// number of on/off sliders made is set by that enum and not by OBJNAME_FLG.
		for (var i = (int)OnOffSliderKind.PushNoticeAdmin; i < (int)OnOffSliderKind.Count; i++) 
		{
			m_Flgs [i] = CreateOnOffSlider ((OnOffSliderKind)i, child_trnes [i + 1]);
		}

		// ボタングループ
		m_ToggleGroupContents.ToggleChanged += this.ChangeValueGroup_TextSpeed;
		// The handler is subscribed before this call, so any ToggleChanged raised while the
		// current mode is selected reaches ChangeValueGroup_TextSpeed.
		m_ToggleGroupContents.ResetChildReference(((uint)UserSession.GetGameOptionData().Mode));

		// ボタン処理を登録
		m_ButonDefault.m_OnClick.AddListener(this.OnDefault);
		m_ButonDecision.m_OnClick.AddListener(this.OnDecision);

		// Labels are filled by position from categoryArgKeyArea. m_Texts must have no more than
		// that array's ten entries, and its elements must be in the same order.
		for(int i = 0, txt_cnt = m_Texts.Length; i < txt_cnt; ++i)
		{
			m_Texts[i].text = TextLocalizer.GetText(categoryArgKeyArea[i], string.Empty);

		}

		// サウンド情報再設定
		SoundManager.SetVolume();

		// ボタンレイアウト指定
		CommonUI.Show (CommonUI.MenuKind.PvPSelect);
		// Layout, title and home button of the shared UI are set after the sliders exist and
		// before the server request goes out.
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowTitle (CommonUI.TitleKind.Other, TextLocalizer.GetText (TEXTKEY_TITLE, string.Empty));
		CommonUI.ShowHome ();

		// GameOption取得処理
		Api.Request(URL_GET_OPTION_SETTING, null, RequestCompleted_GetSetting, ErrorGetSetting);
	}//Init()


	/// <summary>
	/// スライダー変更時に呼び出す(プッシュ通知申請)
	/// </summary>
	/// <param name="Arg_value">変更値</param>
	private void ChangeValueSlider_PushNoticeAdmin(float Arg_value)
	{
		// Edits only the working copy of the server-side notification info, not the shared option
		// object. It reaches the server only when SendNetWorkSetting posts ReceiveFlag. This field
		// is first assigned when the get-setting response arrives.
		m_LocalPushInfoWK.ReceiveFlag = (uint)Arg_value;
	}//ChangeValueSlider_PushNoticeAdmin()

	/// <summary>
	/// スライダー変更時に呼び出す(プッシュ通知BP)
	/// </summary>
	/// <param name="Arg_value">変更値</param>
	private void ChangeValueSlider_Battery(float Arg_value)
	{
		// Unlike the admin flag, this value lives in the shared option object, so OnExit rolls it
		// back unless the decision button saved it first.
		UserSession.GetGameOptionData().Threshold = (uint)Arg_value;
	}//ChangeValueSlider_Battery()

	/// <summary>
	/// パラメータスライダー生成
	/// </summary>
	private GameOptionParameterSlider CreateParameterSlider(ParameterSliderKind Arg_Type, RectTransform Arg_Rtrn)
	{
		GameOptionParameterSlider _slider = null;
		float _value = 0f;
		System.Action<float> _onFromChangeValue = null;
		// Picks the starting value and change handler from the current options by kind. A kind not
		// listed keeps 0 and a null handler.
		switch (Arg_Type) {
		case ParameterSliderKind.BGM:
			{
				_value = (float)UserSession.GetGameOptionData().Interval;
				_onFromChangeValue = this.ChangeValueSlider_BGM;
			}break;
		case ParameterSliderKind.SE:
			{
				_value = (float)UserSession.GetGameOptionData().Quota;
				_onFromChangeValue = this.ChangeValueSlider_SE;
			}break;
		case ParameterSliderKind.Voice:
			{
				_value = (float)UserSession.GetGameOptionData().Timeout;
				_onFromChangeValue = this.ChangeValueSlider_Voice;
			}break;
		default:
			break;
		}

		var id = (int)Arg_Type;

        // A copy of the prefab is reparented under the scroll area and given the placeholder's
        // anchors and local position, so the placeholder only marks where the slider goes.
        _slider = Object.Instantiate(m_SldrPrmOrgn);
        NumberFormatter.SetParent(m_TrnsScroll, _slider.transform);
        var _trns = _slider.GetComponent<RectTransform>();
        _trns.anchorMax = Arg_Rtrn.anchorMax;
        _trns.anchorMin = Arg_Rtrn.anchorMin;
        _trns.localPosition = Arg_Rtrn.localPosition;
        // The slider's label key is chosen by the kind's numeric value, e.g. SE (1) uses the
        // second OBJNAME_PRM entry.
        _slider.Init(OBJNAME_PRM[id], _value, _onFromChangeValue, string.Empty);

		return _slider;
	}//CreateParameterSlider()

	/// <summary>
	/// ON/OFFスライダー生成
	/// </summary>
	private GameOptionOnOffSlider CreateOnOffSlider(OnOffSliderKind Arg_Type, RectTransform Arg_Rtrn)
	{
		GameOptionOnOffSlider _slider = null;
		var _flg = false;
		System.Action<float> _onFromChangeValue = null;
		switch (Arg_Type) {
		case OnOffSliderKind.PushNoticeAdmin:
			{
				// The admin flag starts from the default rather than user data;
				// WaitRequestCompleteGetSetting later overwrites the slider's OffValue with the
				// server's ReceiveFlag.
				_flg = AngleMath.ParseBool(PreferenceStore.DefaultOffset);
				_onFromChangeValue = this.ChangeValueSlider_PushNoticeAdmin;
			}break;
		case OnOffSliderKind.PushNoticeBp:
			{
				// The stored Threshold number is turned into the slider's on/off state.
				_flg = AngleMath.ParseBool(UserSession.GetGameOptionData().Threshold);
				_onFromChangeValue = this.ChangeValueSlider_Battery;
			}break;
		default:
			break;
		}

		var id = (int)Arg_Type;

        _slider = Object.Instantiate(m_SldrFlgOrgn);
        NumberFormatter.SetParent(m_TrnsScroll, _slider.transform);
        var _trns = _slider.GetComponent<RectTransform>();
        _trns.anchorMax = Arg_Rtrn.anchorMax;
        _trns.anchorMin = Arg_Rtrn.anchorMin;
        _trns.localPosition = Arg_Rtrn.localPosition;
        _slider.Init(OBJNAME_FLG[id], _flg, _onFromChangeValue, string.Empty);

		return _slider;
	}//CreateOnOffSlider()

	/// <summary>
	/// デフォルトボタン押下時の処理
	/// </summary>
	private void OnDefault()
	{
        // ゲームオプション保持をデフォルト状態に再設定
        PreferenceStore Option = UserSession.GetGameOptionData();
        uint val;
        // Each default is written both to the data and to the matching control, so the screen
        // shows what is stored. Nothing is saved here; OnExit still reverts unless the decision
        // button is pressed.
        val = PreferenceStore.DefaultInterval;
        Option.Interval = val;
		m_Prms [(int)ParameterSliderKind.BGM].Volume = (float)val;
        val = PreferenceStore.DefaultQuota;
        Option.Quota = val;
		m_Prms [(int)ParameterSliderKind.SE].Volume = (float)val;
        val = PreferenceStore.DefaultTimeout;
        Option.Timeout = val;
		m_Prms [(int)ParameterSliderKind.Voice].Volume = (float)val;
        val = PreferenceStore.DefaultOffset;
		// The admin default goes into the working notification copy only, the same place its
		// slider handler writes.
		m_LocalPushInfoWK.ReceiveFlag = val;
		m_Flgs [(int)OnOffSliderKind.PushNoticeAdmin].OffValue = (float)val;
        val = PreferenceStore.DefaultThreshold;
		Option.Threshold = val;
		m_Flgs [(int)OnOffSliderKind.PushNoticeBp].OffValue = (float)val;
        Option.Mode = PreferenceStore.DefaultMode;
		// Mode is set directly, and the default toggle is flagged for its init-on-click handling
		// so the group shows the default selection.
		m_ToggleGroupContents.GetContent((int)PreferenceStore.DefaultMode).DoInitOnClicked = true;
		// サウンド情報再設定
		SoundManager.SetVolume();
	}//OnDefault()

	/// <summary>
	/// 決定ボタン押下時の処理
	/// </summary>
	private void OnDecision()
	{
        // Saving completes through a callback, so the send runs as a coroutine that can wait for
        // it.
        StartCoroutine(SendNetWorkSetting());
	}//OnDecision()

	/// <summary>
	/// 初期化
	/// </summary>
	public void Start ()
	{
		#region 情報を保持しておく
		// Snapshot of the shared options taken when Unity calls Start. OnExit copies these fields
		// back, and SendNetWorkSetting refreshes them after a save.
		m_Data = new PreferenceStore ();
		// データを保持しておく
		var Option = UserSession.GetGameOptionData();
		m_Data.Interval = Option.Interval;
		m_Data.Quota = Option.Quota;
		m_Data.Timeout = Option.Timeout;
		m_Data.Mode = Option.Mode;
		m_Data.Retries = Option.Retries;
		m_Data.Threshold = Option.Threshold;
		m_Data.Delay = Option.Delay;
		#endregion //情報を保持しておく

	}//Start()



	#region porting

    /// <summary>
    /// サーバーからオプション取得。完了
    /// </summary>
    /// <param name="result"></param>
	private void RequestCompleted_GetSetting(object result)
	{
		// The response is handled in a coroutine because applying it ends by waiting on a fade-in.
		StartCoroutine(WaitRequestCompleteGetSetting(result));
	}//RequestCompleted_GetSetting()

	/// <summary>設定情報を反映してフェードインする</summary>
	private IEnumerator WaitRequestCompleteGetSetting(object result)
	{
		// 通知情報を保持
		m_LocalPushInfoWK = m_LocalPushInfo = new MenuPanelData(result);
		// Both notification fields are set from the same response, and the admin slider now shows
		// the server's flag instead of the default.
		m_Flgs [(int)OnOffSliderKind.PushNoticeAdmin].OffValue = (float)m_LocalPushInfo.ReceiveFlag;

		// フェードが終わったら動作を許可する
		yield return ScreenManager.FadeIn(() =>
			{
				// Runs when the fade-in ends; per the comment above, this is what lets the screen
				// accept input.
				ScreenManager.FadeEnabled = false;
			}
		);
	}

	/// <summary>オプション取得失敗時。メインメニューへ戻る。</summary>
	private IEnumerator ErrorGetSetting()
	{
		// Fetch failure path: run the base back handling, re-enable fading and load the main menu.
		base.OnBack();

		ScreenManager.FadeEnabled = true;
		UnitySceneManager.LoadMenu(SceneId.MainMenu, null, false);
		yield return null;
	}//ErrorGetSetting()
	#endregion //porting


	/// <summary>設定情報を送る。</summary>
	private IEnumerator SendNetWorkSetting()
	{
		// オプション保存完了を待つ
		bool _isSaved = false;
		// The coroutine stays here until the save callback runs. If it never runs, the snapshot is
		// not refreshed and no update request is sent.
		UserSession.SaveGameOption((_result) => { _isSaved = true; });
		yield return new WaitUntil (() => _isSaved == true);

		// 保持データを更新
		PreferenceStore Option = UserSession.GetGameOptionData();
		// Refreshing the snapshot after the save makes OnExit write back the saved values instead
		// of the ones the screen started with.
		m_Data.Interval = Option.Interval;
		m_Data.Quota = Option.Quota;
		m_Data.Timeout = Option.Timeout;
		m_Data.Mode = Option.Mode;
		m_Data.Threshold = Option.Threshold;
		m_Data.Delay = Option.Delay;

		// Usage.
		SingletonMonoBehaviour<LocalPushManager>.Instance.UpdateFlag();

		// Make param.
		var _pr = new System.Collections.Hashtable();
		// The request body carries the current session as the user ID plus the working copy's
		// receive flag.
		_pr[PARAM_USER_ID] = UserSession.CurrentSession;
		_pr[PARAM_RECEIVE_FLG] = m_LocalPushInfoWK.ReceiveFlag;
		// Send option.
		Api.Request(URL_UPDATE_OPTION_SETTING, _pr, RequestCompleted_UpdateSetting, null);
	}//SendNetWorkSetting()

    /// <summary>
    /// 送信完了後処理
    /// </summary>
    /// <param name="result"></param>
	private void RequestCompleted_UpdateSetting(object result)
	{
		// The update response is also applied in a coroutine.
		StartCoroutine(WaitRequestCompleteUpdateSetting(result));
	}//RequestCompleted_UpdateSetting()

    /// <summary>
    /// 送信結果を反映する
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
	private IEnumerator WaitRequestCompleteUpdateSetting(object result)
	{
		// The server's reply replaces both the held and working notification info, so later edits
		// start from what the server returned.
		m_LocalPushInfo = new MenuPanelData(result);
		m_LocalPushInfoWK = m_LocalPushInfo;
		yield return null;
	}//WaitRequestCompleteUpdateSetting()

    #region override

    /// <summary>
    /// オーバーライド。戻るボタン押下時処理。
    /// </summary>
	protected override void OnBack()
	{
		base.OnBack();

		// Fading is re-enabled, and the main menu is loaded only after the fade-out finishes.
		ScreenManager.FadeEnabled = true;

		// フェードが終わったら戻るボタン実行
		ScreenManager.FadeOut(() =>
		{
			// メインメニューへ戻る
            UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
        });


	}//OnBack()

	/// <summary>
	/// オーバーライド。画面終了時に保持していた設定へ戻す。
	/// </summary>
	public override void OnExit()
	{
		// Copies the snapshot back. After a decision these equal the saved values; otherwise they
		// undo live edits such as volume changes made while the screen was open.
		PreferenceStore Option = UserSession.GetGameOptionData();
		Option.Interval = m_Data.Interval;
		Option.Quota = m_Data.Quota;
		Option.Timeout = m_Data.Timeout;
		Option.Mode = m_Data.Mode;
		Option.Threshold = m_Data.Threshold;
		Option.Delay = m_Data.Delay;


	}//OnExit()
    #endregion //override

	/// <summary>
	/// Values index m_Prms, OBJNAME_PRM and the placeholder children. Count sizes m_Prms and bounds
	/// the creation loop.
	/// </summary>
	private enum ParameterSliderKind : int
	{
		BGM = 0,
		SE = 1,
		Voice = 2,
		Count = 3,
	}

	/// <summary>
	/// Values index m_Flgs, OBJNAME_FLG and the on/off placeholders. Count sizes m_Flgs and bounds
	/// the creation loop.
	/// </summary>
	private enum OnOffSliderKind : int
	{
		PushNoticeAdmin = 0,
		PushNoticeBp = 1,
		Count = 2,
	}

}
