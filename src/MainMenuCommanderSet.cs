/*
 * Drives the main-menu character's speech bubble. Init stores the screen data, waits for a story
 * voice bank to install, loads the favorite character unless it is bath time, builds the dialogue
 * lines and shows either the character root or the letter object. OnClickChara shows a random
 * line, sets the character's form and face, plays a voice if the entry names one, and schedules
 * the bubble to hide. Update counts m_NextTime down once per frame and calls OnClickChara when it
 * drops below zero. The isPlayVoice flag pauses that countdown and stops the bubble from hiding
 * while a voice plays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// メインメニューのキャラクター発言セット
/// </summary>
public class MainMenuCommanderSet : MonoBehaviour
{
	// 発言集
	[SerializeField]
	private Text m_CommanderSeriflbl;

	// 吹き出し
	[SerializeField]
	private Image m_CommanderSerifImage;

	[SerializeField]
	private Transform m_CharaRoot;

	[SerializeField]
	private GameObject m_LetterObj;
	// キャラクタ
	private StoryChara m_StoryChara;
	// キャラクタリソースキャッシュ
	private ulong m_CharaResouceKey;
	// ボイス再生中フラグ
	private bool isPlayVoice;
	// 発言データ
	private ScreenResponse m_DataMain;
	// 選別されたセリフ
	private string[] m_Serif;
	// ユーザー名置き換えパターン
	private const string USERNAME_REPLACE_PATTERN = "<主人公>";
	// 発言を行ってよいか
	private bool m_IsPlayOK;
	// 何秒後に発言するかのカウント
	private float m_NextTime;
	// フォーカス時の処理を有効にするか
	private bool m_IsFocus = true;
	// 吹き出し非表示待ちのコルーチン
	private UnityEngine.Coroutine m_WaitCoroutine;

	// 発言を行うまでの時間
	private static readonly float NEXT_SPEEK_TIME = 9000f;

	// セリフが取得できないとき常に迎えるセリフ
	private string[] m_DefaultSerif = new string[]
	{
		"休日だというのに、今朝は随分お早いお目覚めですね",
		"なにやら充実したお顔をなさっていますね",
		"一体どうなさったんです？"
	};

	//====================================================================================================
	// プロパティ
	// 発言リスト
	private List<ScreenRecord> charaMessages
	{
		get
		{
			return m_DataMain.AreaList;
		}
	}

	//====================================================================================================

	// 状態変化.
	private void OnApplicationFocus(bool pause)
	{
		// The parameter holds the focus state, so losing focus stops Update's countdown until
		// focus returns.
		m_IsFocus = pause;
	}

	private void OnDestroy()
	{
		// This stops all voices only when CheckVoiceFileName returns false for the formatted name.
		StopVoice();
	}

	// Update is called once per frame
	private void Update()
	{
		// Auto-speech starts only after OnClickChara has run once, since that is where m_IsPlayOK
		// is set. The countdown also waits while a voice plays or any popup is open.
		if (m_DataMain == null || isPlayVoice || !m_IsFocus || !m_IsPlayOK || PopupManager.OpenPopupCount > 0)
		{
			return;
		}
		// The countdown drops by one per frame, so NEXT_SPEEK_TIME is a number of frames, not
		// seconds.
		m_NextTime--;
		if (m_NextTime < 0f)
		{
			OnClickChara();
		}
	}

	// テキストウィンドウを非表示.
	private void HideTextWindow()
	{
		if (isPlayVoice)
		{
			// A hide timer that fires while a voice is playing leaves the bubble shown.
			return;
		}
		m_CommanderSerifImage.gameObject.SetActive(false);

		if (m_StoryChara != null)
		{
			m_StoryChara.SetFaceEyeWink();
		}
	}

	public YieldInstruction Init(ScreenResponse mainMenuData,System.Action onFinish = null)
	{
		m_DataMain = mainMenuData;
		return StartCoroutine(InitCoroutine(onFinish));
	}

	//ボイスとキャラクターを読み込み、セリフを準備する
	private IEnumerator InitCoroutine(System.Action onFinish)
	{
		HideTextWindow();

		bool isWait = true;
		SoundManager.UninstallStoryVoice();
		// The completion callback clears isWait, which ends the WaitWhile on the next line.
		SoundManager.InstallStoryVoice("ElnotecMV_00", () => isWait = false);
		yield return new WaitWhile(() => isWait);

		if (!m_DataMain.BathTimeFlag)//入浴中でなければ
		{
			//キャラクター読み込み
			yield return StartCoroutine(SetCharaCoroutine(m_DataMain.FavoriteCharaId));
		}

		SetSerif();
		SetBathingChara(m_DataMain.BathTimeFlag);

		if (onFinish != null)
		{
			onFinish();
		}
	}

	//キャラクター替える
	private IEnumerator SetCharaCoroutine(uint  charaId)
	{
		bool isFinishLoad = false;
		// An existing character is destroyed only when its name differs from the requested id's
		// string.
		if (null != m_StoryChara && m_StoryChara.Chara_Name() != charaId.ToString())
		{
			Destroy(m_StoryChara.gameObject);
			m_StoryChara = null;
		}

		if(null == m_StoryChara)
		{
			isFinishLoad = true;
			// isFinishLoad is set before Create, so the callback that clears it ends the wait even
			// if it runs at once.
			StoryChara.Create(charaId.ToString(), charaId, m_CharaRoot, chara => { m_StoryChara = chara; isFinishLoad = false; });
		}
		yield return new WaitWhile(() => isFinishLoad);
		m_StoryChara.SetFaceEyeWink();
	}

	// 発話セリフのセット.
	private void SetSerif()
	{
		//チュートリアル中は何も言わない
		if (TutorialManager.IsTutorialPending)
		{
			return;
		}

		// The array has the same length as AreaList, so one random index selects the text, form,
		// face and voice of the same entry.
		m_Serif = new string[charaMessages.Count];

		for (int i = 0; i < charaMessages.Count; i++)
		{
			m_Serif[i] = UserSession.ReplaceUserName(USERNAME_REPLACE_PATTERN, charaMessages[i].PrimaryText);
		}
	}

	// キャラクリック時のボイス・セリフ
	public void OnClickChara()
	{

		//チュートリアル中は何も言わない
		if (TutorialManager.IsTutorialPending)
		{
			return;
		}


		m_IsPlayOK = true;

		int ran = 0;

		m_CommanderSerifImage.gameObject.SetActive(true);

		//発言集にセリフがあるとき
		if(!CollectionUtil.IsNullOrEmpty(m_Serif))
		{
			//用意しているセリフからランダムに発言させる
			ran = UnityEngine.Random.Range(0, m_Serif.Length);
			m_CommanderSeriflbl.text = m_Serif[ran];
		}
		else
		{
			//用意したセリフを喋らせる
			ran = UnityEngine.Random.Range(0, m_DefaultSerif.Length);
			m_CommanderSeriflbl.text = m_DefaultSerif[ran];
		}

		if (null != m_StoryChara)
        {
            // ran indexes charaMessages even when the text came from m_DefaultSerif, so the form
            // and face are only set when charaMessages has an entry at that index.
            if (ran < charaMessages.Count)
            {
                m_StoryChara.SetForm(charaMessages[ran].Index, true);

                m_StoryChara.SetFace(charaMessages[ran].Variant);
            }
			
			m_StoryChara.StartEyeWink();
		}

		//吹き出し非表示待ちを停止
		if (m_WaitCoroutine != null)
		{
			// Cancels the previous line's hide timer so it cannot close the new bubble early.
			StopCoroutine (m_WaitCoroutine);
		}

		//ボイスファイル名があれば
		if (ran < charaMessages.Count && !string.IsNullOrEmpty(charaMessages[ran].SecondaryText))
		{
			//音声全て停止
			SoundManager.StopAllVoice();

			isPlayVoice = true;

			if (null != m_StoryChara)
			{
				m_StoryChara.LipSynq();
			}

			SoundManager.PlayStoryVoice(charaMessages[ran].SecondaryText,
				() => { 	
					isPlayVoice = false;

					if (null != m_StoryChara)
					{
						m_StoryChara.StopLipSync();
					}

					//0.5秒のディレイかけて吹き出し非アクティブ
					m_WaitCoroutine = StartCoroutine(HideTextWindowCoroutine(0.5f)); 

					// The countdown restarts only when the voice ends. Update stays halted until
					// then.
					m_NextTime = NEXT_SPEEK_TIME;
				}
			);
		}
		else
		{
			//8秒後に吹き出し非アクティブ
			m_WaitCoroutine = StartCoroutine(HideTextWindowCoroutine(8f));

			m_NextTime = NEXT_SPEEK_TIME; 
		}
	}
	private IEnumerator HideTextWindowCoroutine(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		HideTextWindow();
	}

	private void SetBathingChara(bool isBathing)
	{
		// While bathing, the character root is hidden and the letter object is shown instead.
		m_CharaRoot.gameObject.SetActive(!isBathing);
		m_LetterObj.SetActive(isBathing);
	}

    public void StopVoice()
    {
		if (!SoundManager.CheckVoiceFileName(string.Format("ElnotecBV_{0}", 0.ToString("00"))))
		{
			SoundManager.StopAllVoice();
		}
    }
}
