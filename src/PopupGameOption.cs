/*
 * Shows a game options popup whose three sound sliders, text-speed toggle group and battle-staging
 * on/off slider edit the session preferences live. Start snapshots five preference fields into
 * m_InitData. Open wires each control's initial value and callback. Closing writes that snapshot
 * back and saves, so edits not committed are discarded. Button 1 saves, refreshes the snapshot and
 * closes; other buttons reset the fields to the store defaults and update the controls without
 * saving.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// ゲームオプション
/// </summary>
public class PopupGameOption : PopupBase
{

    /// <summary>
    /// Indexed by SoundCategory: entry i of each array goes to m_SoundSliders[i], so both arrays
    /// need at least as many entries as there are sliders.
    /// </summary>
    private static readonly string[] SOUND_TEXTS = new string[] { "option_gameoption_section_bgm", "option_gameoption_section_se", "option_gameoption_section_voice" };
    private static readonly string[] SOUND_TEXT_EN = new string[] { "BGM", "SE", "ボイス" };

    private static readonly string STAGING_TEXT = "option_gameoption_section_staging";

    private static readonly string STAGINGEN_TEXT = "バトル演出";


    /// <summary>
    /// サウンドのスライダー
    /// </summary>
    [Header("--サウンドのスライダー")]
    [SerializeField]
    private GameOptionParameterSlider[] m_SoundSliders;

    /// <summary>
    /// テキスト速度
    /// </summary>
    [Header("--テキスト速度")]
    [SerializeField]
    private ToggleGroupContents m_TextSpeedToggle;

    /// <summary>
    /// 演出
    /// </summary>
    [Header("--演出")]
    [SerializeField]
    private GameOptionOnOffSlider m_EffectSlider;

    // Optionの初期値保存用
    private PreferenceStore m_InitData;

    /// <summary>
    /// Values match positions in m_SoundSliders; each case picks the preference field that slider
    /// reads and writes.
    /// </summary>
    private enum SoundCategory
    {
        BGM = 0,
        SE = 1,
        Voice = 2,
    }

    public void Start()
    {
	// A new instance, so later edits to the session preferences leave this snapshot unchanged
	// until ParameterRoutine refreshes it.
	m_InitData = new PreferenceStore();
	PreferenceStore data = UserSession.GetPreferences();
	m_InitData.Interval = data.Interval;
	m_InitData.Quota = data.Quota;
	m_InitData.Timeout = data.Timeout;
	m_InitData.Mode = data.Mode;
	m_InitData.Retries = data.Retries;
    }

    public void Open( Action _callback )
    {
        Closing += ( _popup ) =>
        {
            if( _callback != null )
            {
                _callback();
            }
        };

        float parameterRate = 0;

        for ( var i = 0; i < m_SoundSliders.Length; i++)
        {
	    // Copied per iteration so each slider's lambda captures its own index instead of the
	    // shared loop variable, which would end at the array length.
	    var index = i;

            //サウンドSlider
            switch((SoundCategory)index)
            {
                // BGM
                case SoundCategory.BGM:
		    parameterRate = (float)UserSession.GetPreferences().Interval;
		    break;
		case SoundCategory.SE:
		    parameterRate = (float)UserSession.GetPreferences().Quota;
		    break;

            // ボイス
		case SoundCategory.Voice:
		    parameterRate = (float)UserSession.GetPreferences().Timeout;
		    break;
		
            }

            // The slider's callback routes moves back to SoundStepSliderSlider with this slider's
            // index.
            m_SoundSliders[ index ]
                .Init( SOUND_TEXTS[ index ], parameterRate, ( _rate ) => { SoundStepSliderSlider( index, _rate ); }, SOUND_TEXT_EN[ index ] );
        }

        //テキスト速度
        m_TextSpeedToggle.ToggleChanged += ( _old, _new, _selectIndex ) => 
	{
	    TextStepSliderSlider( _old, _new, _selectIndex );
	};
	// Mode is an enum; the double cast passes its numeric value as a uint to select the matching
	// toggle.
	m_TextSpeedToggle.ResetChildReference((uint)(int)UserSession.GetPreferences().Mode);

        //演出
        m_EffectSlider.Init( STAGING_TEXT, AngleMath.ToBool( UserSession.GetPreferences().Retries ), ( _rate ) =>
        {
	    BattleStaging( _rate );
        }, STAGINGEN_TEXT );


	// OnClose is passed to the base Open as the close handler.
	Open( string.Empty, OnClose );
    }

    /// <summary>
    /// 決定時
    /// </summary>
    public void OnClose()
    {
	StartCoroutine( OnCloseing() );
    }

    private IEnumerator OnCloseing()
    {
	// Restoring the snapshot undoes edits made since Start or the last save; after button 1 the
	// snapshot already equals the current values, so nothing changes.
	UserSession.GetPreferences().Retries = m_InitData.Retries;
	UserSession.GetPreferences().Mode = m_InitData.Mode;
	UserSession.GetPreferences().Interval = m_InitData.Interval;
	UserSession.GetPreferences().Quota = m_InitData.Quota;
	UserSession.GetPreferences().Timeout = m_InitData.Timeout;

	bool saved = false;
	UserSession.SavePreferences( ( _result ) => { saved = true; } );
	// Waits for the save callback whatever its result; if the callback never fires, the popup
	// never closes.
	yield return new WaitUntil( () => saved == true );

	// Reapplies volume because the restored values may differ from what the sliders last set.
	SoundManager.SetVolume();
	Close();
    }

    /// <summary>
    /// ボタン押下時
    /// </summary>
    /// <param name="_index"></param>
    protected override void OnButtonPressed( int _index )
    {
        base.OnButtonPressed( _index );

        //ButtonSE
        SoundManager.PlaySE( 2u, false );

        StartCoroutine( ParameterRoutine( _index ) );
    }

    private IEnumerator ParameterRoutine( int _index )
    {
	// Button 1 commits: save first, then copy the saved values into the snapshot so the revert in
	// OnCloseing keeps them.
	if( _index == 1 )
	{
	    bool saved = false;
	    UserSession.SavePreferences( ( _result ) => { saved = true; } );
	    yield return new WaitUntil( () => saved == true );

	    PreferenceStore current = UserSession.GetPreferences();
	    m_InitData.Interval = current.Interval;
	    m_InitData.Quota = current.Quota;
	    m_InitData.Timeout = current.Timeout;
	    m_InitData.Mode = current.Mode;
	    m_InitData.Retries = current.Retries;
	    OnClose();
	    yield break;
	}

	// 初期値に戻す
	PreferenceStore data = UserSession.GetPreferences();
	// Each default is written to both the preference and its control so the UI matches the data;
	// the index order follows SoundCategory.
	uint value = PreferenceStore.DefaultInterval;
	data.Interval = value;
	m_SoundSliders[0].Volume = (float)value;
	value = PreferenceStore.DefaultQuota;
	data.Quota = value;
	m_SoundSliders[1].Volume = (float)value;
	value = PreferenceStore.DefaultTimeout;
	data.Timeout = value;
	m_SoundSliders[2].Volume = (float)value;
	value = PreferenceStore.DefaultRetries;
	data.Retries = value;
	m_EffectSlider.OffValue = (float)value;
	data.Mode = PreferenceStore.DefaultMode;
	m_TextSpeedToggle.GetContent( (int)PreferenceStore.DefaultMode ).IsOn = true;
	SoundManager.SetVolume();
    }


    /// <summary>
    /// サウンド音量調整
    /// </summary>
    /// <param name="_settingIndex"></param>
    /// <param name="_rate"></param>
    private void SoundStepSliderSlider( int _settingIndex, float _rate )
    {
        switch((SoundCategory)_settingIndex)
        {
            case SoundCategory.BGM:
		// The float is truncated toward zero, so a rate of 5.9 stores 5.
		UserSession.GetPreferences().Interval = (uint)_rate;
		break;
	    case SoundCategory.SE:
		UserSession.GetPreferences().Quota = (uint)_rate;
		break;
	    case SoundCategory.Voice:
		UserSession.GetPreferences().Timeout = (uint)_rate;
	    break;
        }

        // Applies the new value immediately while the slider moves, before any save.
        SoundManager.SetVolume();
    }

    /// <summary>
    /// テキスト速度
    /// </summary>
    /// <param name="_old"></param>
    /// <param name="_new"></param>
    /// <param name="_selectIndex"></param>
    private void TextStepSliderSlider( bool _old, bool _new, int _selectIndex )
    {
        // Mode changes only when a toggle goes from on to off, using that toggle's index.
        if( _old && !_new )
        {
            UserSession.GetPreferences().Mode = (PreferenceStore.QualityMode)_selectIndex;
	}
    }

    /// <summary>
    /// バトル演出
    /// </summary>
    /// <param name="_rate"></param>
    private void BattleStaging( float _rate )
    {
        // Truncated like the sound values, so a rate of 0.9 stores 0.
        UserSession.GetPreferences().Retries = (uint)_rate;
    }

}
