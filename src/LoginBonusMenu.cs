/*
 * Requests login-bonus data for the current session, parses it into a LoginBonusResponse, and then
 * either changes scene when every bonus list is empty or stores the response and starts
 * ShowLoginBonusesAndGoToMainMenu. OnEnter uses the retrying "mst_chara_id" request and falls back
 * to the Title scene, while Init uses "common/loginBonus" and falls back to MainMenu. Sprite loads
 * report back through CacheSprite, which holds one sprite and its id until ReleaseCachedSprite or
 * OnDestroy releases them. LoginBonusRecord builds one record from split text columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class LoginBonusMenu : BaseMenu {
	#region SerializeField
	//--通常ログボ一覧プレハブ
	[SerializeField]
	[Header("--通常ログボ一覧プレハブ")]
	private LoginBonusGroup m_NormalGroupPrefab = null;

	//--初心者ログボ一覧プレハブ
	[Header("--初心者ログボ一覧プレハブ")]
	[SerializeField]
	private LoginBonusGroup m_BeginnerGroupPrefab = null;

	//--特別ログボ一覧プレハブ
	[Header("--特別ログボ一覧プレハブ")]
	[SerializeField]
	private LoginBonusGroup m_SpecialGroupPrefab = null;

	//--ログボ一覧オブジェの親
	[SerializeField]
	[Header("--ログボ一覧オブジェの親")]
	private RectTransform m_GroupRoot = null;

	//--背景画像
	[SerializeField]
	[Header("--背景画像")]
	private Image m_BGImage = null;

	//--獲得時用項目プレハブ
	[SerializeField]
	[Header("--獲得時用項目プレハブ")]
	private LoginBonusItem m_ItemPrefab = null;

	//--手紙
	[Header("--手紙")]
	[SerializeField]
	private RewardLetter m_Letter = null;

	//--CanvasGroup
	[SerializeField]
	[Header("--CanvasGroup")]
	private CanvasGroup m_CanvasGroup = null;
	#endregion SerializeField

	#region Fields
	private LoginBonusGroup currentGroup = null;
	/// <summary>
	/// Set just before ShowLoginBonusesAndGoToMainMenu starts, so the coroutine can read the parsed
	/// lists.
	/// </summary>
	private LoginBonusResponse pendingResponse = null;
	/// <summary>
	/// A non-null sprite means its id still has to be passed to SpriteLoader.ReleaseResource.
	/// </summary>
	private Sprite cachedSprite = null;
	private ulong cachedSpriteId = 0;
	#endregion Fields

	#region 関数
	/// <summary>
	/// Releases by id if a sprite is still cached when the menu object is destroyed.
	/// </summary>
	private void OnDestroy() {
		// 消し忘れた時用セーフガード
		if (cachedSprite != null) {
			SpriteLoader.ReleaseResource(cachedSpriteId);
		}
	}

	/// <summary>
	/// Clearing the reference keeps a later call or OnDestroy from releasing the same id again.
	/// </summary>
	private void ReleaseCachedSprite() {
		if (cachedSprite != null) {
			SpriteLoader.ReleaseResource(cachedSpriteId);
			cachedSprite = null;
		}
	}

	/// <summary>
	/// Overwrites the cached pair without releasing it, so call ReleaseCachedSprite first if a
	/// sprite is already held.
	/// </summary>
	private void CacheSprite(ulong id, ResourceHandle handle, Sprite sprite) {
		cachedSprite = sprite;
		cachedSpriteId = id;
	}

	/// <summary>
	/// Each StartSpriteLoad variant runs the same loader coroutine with CacheSprite as its
	/// callback, and callers can yield the result to wait for the load.
	/// </summary>
	private YieldInstruction StartSpriteLoad(uint id) {
		return StartCoroutine(SpriteLoader.LoadSpriteById(id, new Action<ulong, ResourceHandle, Sprite>(CacheSprite)));
	}

	private YieldInstruction StartSpriteLoadRetry(uint id) {
		return StartCoroutine(SpriteLoader.LoadSpriteById(id, new Action<ulong, ResourceHandle, Sprite>(CacheSprite)));
	}

	private YieldInstruction StartSpriteLoadAlt(uint id) {
		return StartCoroutine(SpriteLoader.LoadSpriteById(id, new Action<ulong, ResourceHandle, Sprite>(CacheSprite)));
	}

	private YieldInstruction StartSpriteLoadFallback(uint id) {
		return StartCoroutine(SpriteLoader.LoadSpriteById(id, new Action<ulong, ResourceHandle, Sprite>(CacheSprite)));
	}

	private YieldInstruction StartSpriteLoadDeferred(uint id) {
		return StartCoroutine(SpriteLoader.LoadSpriteById(id, new Action<ulong, ResourceHandle, Sprite>(CacheSprite)));
	}

	/// <summary>
	/// The current session goes under the "storage" key, and LoadMainMenuRoutine is handed over as
	/// the request's second delegate.
	/// </summary>
	private void FetchMasterData() {
		ScreenManager.FadeEnabled = false;
		Hashtable parameters = new Hashtable();
		parameters["storage"] = UserSession.CurrentSession;
		Api.RequestApiWithRetry("mst_chara_id", parameters, new Action<object>(OnMasterDataReceived), new Func<IEnumerator>(LoadMainMenuRoutine));
	}

	private void OnMasterDataReceived(object response) {
		ScreenManager.FadeEnabled = true;
		LoginBonusResponse data = new LoginBonusResponse(response);
		// Because && binds tighter than ||, the scene changes only when all three lists are null
		// or empty. For example, an empty normal list with one special entry still shows the
		// bonuses.
		if (data == null
			|| CollectionUtil.IsNullOrEmpty<BonusData>(data.NormalList)
			&& CollectionUtil.IsNullOrEmpty<BonusData>(data.BeginnerList)
			&& CollectionUtil.IsNullOrEmpty<BonusData>(data.SpecialList)) {
			UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Title, null, true);
		} else {
			pendingResponse = data;
			StartCoroutine(ShowLoginBonusesAndGoToMainMenu());
		}
	}

	private void RequestLoginBonus() {
		ScreenManager.FadeEnabled = true;
		Hashtable parameters = new Hashtable();
		parameters["userID"] = UserSession.CurrentSession;
		Api.Request("common/loginBonus", parameters, new Action<object>(OnLoginBonusReceived), new Func<IEnumerator>(LoadMainMenuRoutine));
	}

	/// <summary>
	/// Same check as OnMasterDataReceived, but an empty result loads MainMenu instead of Title.
	/// </summary>
	private void OnLoginBonusReceived(object response) {
		ScreenManager.FadeEnabled = false;
		LoginBonusResponse data = new LoginBonusResponse(response);
		if (data == null
			|| CollectionUtil.IsNullOrEmpty<BonusData>(data.NormalList)
			&& CollectionUtil.IsNullOrEmpty<BonusData>(data.BeginnerList)
			&& CollectionUtil.IsNullOrEmpty<BonusData>(data.SpecialList)) {
			UnitySceneManager.LoadScene(SceneName.MainMenu, null, false);
		} else {
			pendingResponse = data;
			StartCoroutine(ShowLoginBonusesAndGoToMainMenu());
		}
	}

	//--デフォルト呼び出し
	public void OnEnter(Dictionary<string, object> args) {
		//--共通
		base.Init(args);

		//--手紙
		m_Letter.Hide();

		//--共通UI非表示
		CommonUI.HideAll();

		//--処理継続
		FetchMasterData();
	}

	//--非表示呼び出し
	public override void Init(Dictionary<string, object> args) {
		//--共通
		base.Init(args);

		//--手紙非表示
		m_Letter.Hide();

		//--共通UI非表示
		CommonUI.Hide();

		//--呼び出し
		RequestLoginBonus();
	}
	#endregion 関数

	public class LoginBonusRecord {
		public uint Id { get; private set; }
		public string Name { get; private set; }
		public string Description { get; private set; }

		/// <summary>
		/// Needs at least three columns, and uint.Parse throws if the first column is not a
		/// non-negative whole number.
		/// </summary>
		public LoginBonusRecord(string[] columns) {
			Id = uint.Parse(columns[0]);
			Name = columns[1];
			Description = columns[2];
		}
	}
}
