/*
 * Lets the player choose a count between 0 and a maximum with a slider or up/down buttons, shows
 * that count as three digit images, and passes it to a callback when confirmed. Open sets the
 * bottle icon and name from the item type, stores the maximum and current counts, syncs the slider
 * and sets the buttons' state, and OpenEnd then allows slide sounds. Button presses and slider
 * moves both end in SetCurCount and ButtonChangeAll. m_UpDataUI marks a slider change caused by a
 * button so it does not also play the drag sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class PopupTransferPerfumeSlider : PopupBase
{
	/// <summary>
	/// Count that is displayed and later passed to the callback. The handlers below keep it in step
	/// with the slider value.
	/// </summary>
	private int m_CurCounter;
	private int m_MaxCounter;
	private Action<int> m_EndCallback;
	[SerializeField] 
	private Text m_PerfumeMaxCountLbl;
	[SerializeField] 
	private Text m_PerfumeMinCountLbl;
	[SerializeField] 
	private Image m_PerfumeImage;
	[SerializeField] 
	private Button m_CountUpButton;
	[SerializeField] 
	private Button m_CountDownButton;
	[SerializeField] 
	private Slider m_PerfumeSlider;
	[SerializeField] 
	private Text m_PerfumeNameLbl;
	[SerializeField] 
	private Image m_OneDigitImg;
	[SerializeField] 
	private Image m_TwoDigitImg;
	[SerializeField] 
	private Image m_ThreeDigitImg;
	
	//アイテムのタイプ
	private const int SKIN = 1;
	private const int SHIP = 2;
	private const int PERFUME = 3;
	private static readonly int NUM_DIGIT = 10;

	[SerializeField] UnityUIAtlas m_SkinShipAtlas;

	public GameObject m_CancelButton;
	
	private const string PERFUME_SPRITE = "skp_icon_bottle_{0}";
	private const string PERFUME_R = "red";
	private const string PERFUME_Y = "yellow";
	private const string PERFUME_B = "blue";
	private const string PERFUME_G = "green";
	
	/// <summary>
	/// Replaced by the array passed to Open. SetCurCount indexes it with each digit from
	/// UserSession.GetDigitCount.
	/// </summary>
	private Sprite[] m_NumSprites = new Sprite[NUM_DIGIT];
	
	private bool m_IsSlide = false;
	
	/// <summary>
	/// Set by the up/down buttons before they move the slider, so OnValueChanged treats that change
	/// as a button step and not a drag.
	/// </summary>
	private bool m_UpDataUI = false;
	
	private const float m_NextSESpan = 0.1f;

	private IEnumerator m_SoundTimer;

	/// <summary>
	/// True when no sound wait is running. SESoundCour clears it when it starts and sets it again
	/// after the wait.
	/// </summary>
	private bool m_Timer;

	/// <summary>
	/// 開いたら
	/// </summary>
	/// <param name="titleKey">Title key.</param>
	/// <param name="itemType">Item type.</param>
	/// <param name="maxNum">Max number.</param>
	/// <param name="curNum">Current number.</param>
	/// <param name="sprites">Sprites.</param>
	/// <param name="callBack">Call back.</param>
	public void Open (string titleKey, int itemType, int maxNum, int curNum, Sprite[] sprites, Action<int> callBack)
	{
		// OnPopupClosed stops any pending slide sound once the popup closes.
		Closed += OnPopupClosed;
		
		m_EndCallback = callBack;
		m_NumSprites = sprites;

		string sprite_key=string.Empty;
		// Types 1 to 4 select the red, yellow, blue and green bottles. Any other type leaves the
		// sprite key empty and the name label unchanged.
		switch (itemType) {
		case SKIN:
			sprite_key= string.Format(PERFUME_SPRITE,PERFUME_R);
			m_PerfumeNameLbl.text = TextLocalizer.GetText(TextKeys.PerfumeRedName, string.Empty);
			break;
		case SHIP:
			sprite_key= string.Format(PERFUME_SPRITE,PERFUME_Y);
			m_PerfumeNameLbl.text = TextLocalizer.GetText(TextKeys.PerfumeYellowName, string.Empty);
			break;
		case PERFUME:
			sprite_key= string.Format(PERFUME_SPRITE,PERFUME_B);
			m_PerfumeNameLbl.text = TextLocalizer.GetText(TextKeys.PerfumeBlueName, string.Empty);
			break;
		case PERFUME + 1:
			sprite_key= string.Format(PERFUME_SPRITE,PERFUME_G);
			m_PerfumeNameLbl.text = TextLocalizer.GetText(TextKeys.PerfumeGreenName, string.Empty);
			break;
		default:
			break;
		}
		ImageExtensions.SetSprite(m_PerfumeImage,m_SkinShipAtlas.GetSprite( sprite_key),false);
		
		// The maximum is stored before ButtonChangeAll runs, because the up button's state is
		// checked against it.
		SetMaxCount(maxNum);
		SetCurCount(curNum);
		SetSliderParam(maxNum, curNum);
		
		ButtonChangeAll();
		
		gameObject.SetActive(true);
		
		// While a tutorial is pending, no close action is passed.
		Open (titleKey, TutorialManager.IsTutorialPending ? null : new Action(ClosePopup));

	}
	
	public override void OpenEnd()
	{
		base.OpenEnd();
		
		// Slide sounds are enabled only after opening finishes, so slider changes made during Open
		// stay silent.
		m_IsSlide = true;
	}

	//閉じられたら音を止める
	private void OnPopupClosed(PopupBase target)
	{
		m_IsSlide = false;
		if (m_SoundTimer != null) {
			StopCoroutine(m_SoundTimer);
		}
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE( 3, false );
		Close();
	}

	/// <summary>
	/// Ons the count down.
	/// </summary>
	public void OnCountDown()
	{
		m_UpDataUI=true;
		SoundManager.PlaySE( 1, false );
		// ButtonChangeAll then rechecks both buttons for the new value. For example, at 1,
		// pressing down gives 0 and disables the down button.
		m_CurCounter -= 1;
		ButtonChangeAll();
		SetSliderValue(m_CurCounter);
		SetCurCount(m_CurCounter);
	}

	/// <summary>
	/// Ons the count up.
	/// </summary>
	public void OnCountUp()
	{
		m_UpDataUI=true;
		SoundManager.PlaySE( 1, false );
		m_CurCounter += 1;
		ButtonChangeAll();
		SetSliderValue(m_CurCounter);
		SetCurCount(m_CurCounter);
	}

	public void OnEnter()
	{
		SoundManager.PlaySE( 2, false );
		// The callback is hooked to the Closed event, so the caller receives the count only after
		// the popup has closed.
		Closed += GameEndNewCallBack;
		Close();
	}

	private void GameEndNewCallBack(PopupBase target)
	{
		m_EndCallback.Invoke(m_CurCounter);
	}
	
	private void ButtonChangeAll()
	{
		ButtonChangeCurrentCount();
		ButtonChangeCurrentCount1();
	}
	
	//上限以上ならないように
	private void ButtonChangeCurrentCount()
	{
		// Example: with max 5, a count of 5 gives 6 > 5, which disables up. A count of 4 keeps it
		// enabled.
		if ((m_CurCounter + 1) <= m_MaxCounter) {
			m_CountUpButton.interactable = true;
		} else {
			m_CountUpButton.interactable = false;
		}
	}
	
	//0より小さくならないように
	private void ButtonChangeCurrentCount1()
	{
		if ((m_CurCounter - 1) >= 0) {
			m_CountDownButton.interactable = true;
		} else {
			m_CountDownButton.interactable = false;
		}
	}
	
	//文字を設定
	private void SetMaxCount(int maxValue)
	{
		m_MaxCounter = maxValue;
		m_PerfumeMaxCountLbl.text = maxValue.ToString();
	}
	
	private void SetCurCount(int curValue)
	{
		m_CurCounter = curValue;
		
		//3桁の中に現在の数値が入っていて、桁ごとに数値が異なる
		int oneDigit = UserSession.GetDigitCount(1, curValue);
		int towDigit = UserSession.GetDigitCount(2, curValue);
		int ThreeDigit = UserSession.GetDigitCount(3, curValue);
		
		ImageExtensions.SetSprite(m_OneDigitImg, m_NumSprites[oneDigit], false);
		ImageExtensions.SetSprite(m_TwoDigitImg, m_NumSprites[towDigit], false);
		ImageExtensions.SetSprite(m_ThreeDigitImg, m_NumSprites[ThreeDigit], false);
	}
	
	//スライダー調整
	private void SetSliderParam(int maxValue, int curValue)
	{
		m_PerfumeSlider.maxValue = maxValue;
		m_PerfumeSlider.value = curValue;
	}

	private void SetSliderValue(int curValue)
	{
		m_PerfumeSlider.value = curValue;
	}
	
	/// <summary>
	/// Raises the value changed event.
	/// </summary>
	public void OnValueChanged()
	{
		m_CurCounter = (int)m_PerfumeSlider.value;
		ButtonChangeAll();
		SetCurCount(m_CurCounter);
		if (!m_UpDataUI) {
			if (m_IsSlide) {
				// A new timer is created only after the previous one has finished and cleared
				// m_SoundTimer. This limits the drag sound to once per m_NextSESpan.
				if (m_SoundTimer == null) {
					m_SoundTimer = SESoundCour();
					m_Timer = true;
				}
				//起動してたら再起動
				if (m_SoundTimer != null && m_Timer) {
					// m_Timer is false while a wait is running, so a running timer is never
					// restarted here. Only a freshly created one is started.
					StopCoroutine(m_SoundTimer);
					StartCoroutine(m_SoundTimer);
				}
			}
		} else {
			// This change came from a button, which has already played its own sound. The flag is
			// cleared so the next drag counts as a drag.
			m_UpDataUI = false;
		}
	}

	//スライド中のSEを一定間隔で鳴らす
	private IEnumerator SESoundCour()
	{
		// Clearing m_Timer first blocks restarts during the wait. Nulling m_SoundTimer at the end
		// lets the next drag create a new timer.
		m_Timer = false;
		SoundManager.PlaySE( 7, false );
		yield return new WaitForSeconds(m_NextSESpan);
		m_Timer = true;
		m_SoundTimer = null;
	}
}
