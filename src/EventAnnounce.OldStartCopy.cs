/*
 * Prepares the event announcement screen, then starts its animation. Start sizes the per-card
 * arrays from m_KetList, then waits for each loading coroutine in turn: character images,
 * background, text texture and key image. Every loader callback adds its returned id to
 * m_uKetList. After loading, the music and voice setup is changed, the screen fades in and
 * AnimationRun begins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// イベント開催告知画面
/// </summary>
public partial class EventAnnounce : BaseMenu
{
	/// <summary>
	/// Start
	/// </summary>
	public IEnumerator Start()
	{
		// These arrays must exist before LoadChara, which fills them by card index.
		m_CardList = new Sprite[m_DataAnnounce.m_KetList.Count];
		m_CardNameList = new Sprite[m_DataAnnounce.m_KetList.Count];
		m_BushoBlurRenderTextures = new RenderTexture[m_DataAnnounce.m_KetList.Count];
		m_uKetList = new List<ulong>();

		//ここから前処理
		yield return StartCoroutine(LoadChara());
		yield return StartCoroutine(LoadBG());
		yield return StartCoroutine(SpriteLoader.LoadSpriteByAlias(m_DataAnnounce.m_TextImageName, (retId, handle, imgDic) =>
		{
			// A null result leaves the text material unchanged, but its id is still recorded.
			if (imgDic != null)
			{
				m_TextMaterial.mainTexture = imgDic.texture;
			}
			m_uKetList.Add(retId);
		}));
		yield return StartCoroutine(SpriteLoader.LoadSpriteByFile(m_DataAnnounce.m_KeyImageName, (retId, handle, imgDic) =>
		{
			m_KeyImg.sprite = imgDic;
			m_uKetList.Add(retId);
		}));

		m_KeyImg.gameObject.SetActive(false);

		SoundManager.PlayBGM(GameConfig.SceneId.Eventnotice);
		SoundManager.UninstallStoryVoice();
		SoundManager.InstallVoice(SoundManager.VoiceCategory.Menu, null);

		ScreenManager.FadeIn(() => { });
		m_AnimCoroutine = AnimationRun();
		StartCoroutine(m_AnimCoroutine);
	}

	/// <summary>
	/// 武将立ち絵の表示準備
	/// </summary>
	IEnumerator LoadChara()
	{
		for (int i = 0; i < m_DataAnnounce.m_KetList.Count; ++i)
		{
			// The lambdas capture this per-iteration copy, not the loop variable.
			int index = i;
			CardInfo2 cardInfo = m_DataAnnounce.m_KetList[i];

			//武将画像を読み込む
			yield return StartCoroutine(SpriteLoader.LoadSpriteByAddress(cardInfo.CardId, (retId, handle, imgDic) =>
			{
				m_CardList[index] = imgDic;
				m_uKetList.Add(retId);
			}));

			//武将名の画像を読み込む
			CardMaster cardMaster = MasterTable<CardMaster>.Get(cardInfo.CardId.ToString());
			if (cardMaster != null)
			{
				// With no master row, this card's name slot stays null.
				yield return StartCoroutine(SpriteLoader.LoadSpriteByDetail(cardMaster.CharaId, (retId, handle, imgDic) =>
				{
					m_CardNameList[index] = imgDic;
					m_uKetList.Add(retId);
				}));
			}

			//武将画像を透過なしでスプライト画像に変換
			ImageExtensions.SetSprite(m_BushoStandBlurBaseImg, m_CardList[i], false);

			//変換した武将画像からレンダーテクスチャを作成
			yield return RenderTextureCreate.CreateRenderTextureCoroutine(m_BushoStandBlurBaseImg.gameObject, (rt, targetObj, vec) =>
			{
				m_BushoBlurRenderTextures[index] = rt;
			}, true, null, true, 1, RENDER_TEXTURE_DEF_SIZE_X / 2, RENDER_TEXTURE_DEF_SIZE_Y / 2);

			yield return null;
		}
	}
}
