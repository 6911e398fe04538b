/// <summary>
/// Menu screen that shows album entries in a scrolling character roll, filtered by a character
/// filter. Init sets the common header and buttons, then starts a coroutine that waits for the
/// album cache (fetching it if absent), filters it, builds the roll and fades in. The filter popup
/// rebuilds the roll with a new filtered list, and choosing a character opens the card select scene
/// with the roll's current index. Leaving by back or top clears the album cache.
/// </summary>
public class AlbumCharaSelect : BaseMenu {
	private System.Collections.Generic.List<CardListScreen> albumList { get { return AlbumRequester.GetCache().Albums; } }

	[UnityEngine.HeaderAttribute("--武将スクロール機能")]
	[UnityEngine.SerializeField]
	private AlbumCharaRoll m_CharaRoll;
	/// <summary>
	/// List currently shown in the roll; OnClickChara ignores taps while it is null or empty.
	/// </summary>
	private System.Collections.Generic.List<CardListScreen> m_LastList;

	public void OnClickFilter () {
		SoundManager.PlaySE(2u, false);
		PopupManager.ShowPopupCharaFilter((yes) => {
			if (yes == false) return;

			var result = PopupCharaFilter.Filtering(albumList, (a) => a.Title);
			m_LastList = result;
			// FadeActive stays true while the roll rebuilds and is cleared only in the roll's
			// completion callback.
			ScreenManager.FadeActive = true;
			m_CharaRoll.Init(result, ()	=> {
				ScreenManager.FadeActive = false;
			});
		});
	}

	public void OnClickChara () {
		if (CollectionUtil.IsNullOrEmpty(m_LastList)) return;
		SoundManager.PlaySE(2u, false);
		var hash = new System.Collections.Generic.Dictionary<string, object> ();
		hash.Add ("albumListIndex", m_CharaRoll.GetNowCharaParam().Index);
		ScreenManager.FadeOut (() => UnitySceneManager.LoadMenu(SceneId.AlbumCharaCardSelect, hash, false));
	}

	public override void Init(
		System.Collections.Generic.Dictionary<string, object> hash) {
		base.Init(hash);

		CommonUI.ShowTitle (CommonUI.TitleKind.Other, TextLocalizer.GetText(TextCategory.Menu, "album_menu_title", string.Empty));
		CommonUI.SetButtonLayout (CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowHome ();

		StartCoroutine(InitCoroutine());
	}

	System.Collections.IEnumerator InitCoroutine() {
		yield return AlbumRequester.GetCacheOrRunAPI();

		// When the request failed, the cache is still null, so the screen fades in without
		// building a roll.
		if (AlbumRequester.GetCache() == null) {
			ScreenManager.FadeIn();
			yield break;
		}

		m_LastList = PopupCharaFilter.Filtering(albumList, (a) => a.Title);
		yield return m_CharaRoll.Init(m_LastList, null);

		ScreenManager.FadeIn();
	}

	protected override void OnBack () {
		base.OnBack();
		OnMoveTop();
	}

	protected override void OnMoveTop () {
		AlbumRequester.DeleteCache();
		base.OnMoveTop();
	}
}
