/*
 * Shows the card list of one album and opens the detail screen of a tapped card. Init takes the
 * album index from the hash, fills the list once the album cache is ready, and then fades in.
 * Tapping a card calls ReqCardDetail, which requests the detail by card number and stores the
 * evolution flag. The result and the flag are then passed to the CardStatus scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AlbumCharaCardSelect : BaseMenu
{
	#region //--カードリスト管理

	[SerializeField, Header("--カードリスト管理")]
	private CharaCardList m_CharaCardList = null;

	/// <summary>
	/// Static, so the index stays set after the scene reloads, and Init falls back to it when the
	/// hash has no "albumListIndex".
	/// </summary>
	private static int m_AlbumListIndex = 0;
	private bool m_HaveEvolutionFlg;

	private CardListScreen albumCharaParam
	{
		get { return AlbumRequester.GetCache().Albums[m_AlbumListIndex]; }
	}

	#endregion

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="hash">引数</param>
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		m_HaveEvolutionFlg = false;

		CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TextCategory.Menu, "album_menu_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowHome();

		m_AlbumListIndex = ParamReader.GetValue<int>(hash, "albumListIndex", m_AlbumListIndex);

		// When the previous menu was CardStatus, the list is filled inside the GetCacheOrRunAPI
		// callback, so albumCharaParam reads the cache only after that call returns.
		if (UnitySceneManager.GetMenuLog(1) == SceneId.CardStatus)
		{
			AlbumRequester.GetCacheOrRunAPI((RecordListScreen album) =>
			{
				m_CharaCardList.InitAlbum(albumCharaParam, OnShowCardDetail, () =>
				{
					ScreenManager.FadeIn(null);
				});
			});
		}
		else
		{
			m_CharaCardList.InitAlbum(albumCharaParam, OnShowCardDetail, () =>
			{
				ScreenManager.FadeIn(null);
			});
		}
	}

	/// <summary>
	/// 戻るボタン処理
	/// </summary>
	protected override void OnBack()
	{
		base.OnBack();

		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(SceneId.AlbumCharaSelect, null, false);
		});
	}

	/// <summary>
	/// タップしたカード情報の表示
	/// </summary>
	/// <param name="item">カードタップ情報</param>
	private void OnShowCardDetail(CardInfo item)
	{
		// A cardId of 0 opens nothing, so no sound, request or scene change happens.
		if (item.cardId == 0)
			return;

		SoundManager.PlaySE(2);

		ReqCardDetail(item.cardId, (Result) =>
		{
			var data = new Dictionary<string, object>
			{
				{ "cardParam", Result },
				{ "mstCardId", item.cardId },
				{ "albumFlag", item.isAlbum ? 1 : 0 },
				{ "back_menu", 42 },
				{ "haveEvolutionFlg", m_HaveEvolutionFlg }
			};

			ScreenManager.FadeOut(() =>
			{
				UnitySceneManager.LoadMenu(SceneId.CardStatus, data, false);
			});
		});
	}

	/// <summary>
	/// カード詳細情報のリクエスト
	/// </summary>
	/// <param name="onSuccess">取得成功時コールバック</param>
	private void ReqCardDetail(uint cardID, System.Action<CardData3> onSuccess)
	{
		var data = new Hashtable();
		data["userID"] = UserSession.CurrentSession;

		// If no list entry matches cardID, cardNo stays 0 and is still sent.
		uint cardNo = 0;
		for (int i = 0; i < albumCharaParam.CardList.Count; i++)
		{
			if (cardID == albumCharaParam.CardList[i].MstCardId)
			{
				cardNo = albumCharaParam.CardList[i].CardNo;
				break;
			}
		}

		data["cardNo"] = cardNo;

		ScreenManager.FadeEnabled = true;
		Api.Request("album/detail", data, (result) =>
		{
			ScreenManager.FadeEnabled = false;

			var reader = new SettingsReader(result);
			var responseData = new CardData3(reader.ReadValue<object>("UserCardData"));
			// This is set before onSuccess runs, so OnShowCardDetail passes this response's flag
			// on to CardStatus.
			m_HaveEvolutionFlg = (reader.ReadValue<int>("haveEvolutionFlg") != 0);

			if (onSuccess != null)
			{
				onSuccess(responseData);
			}
		});
	}
}
