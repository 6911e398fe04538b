/*
 * Lets the player choose how many of each perfume item to hand over for one card, send those
 * counts to the server, play a mixing animation and then move to a story scene. Init fills the
 * digit sprites, reads the card data from the menu hash and sets up each item with counts capped
 * at 999, passing in callbacks that update the mix button and particle layers. OnMix sends the
 * request; a successful response is stored in m_SkinShipResultData, which the animation coroutine
 * and the story transition then read. A tutorial step is advanced at fade-in, on each button check
 * and after the request succeeds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Linq;
using System.Collections.Generic;


public class SkinShipTransferPerfumeMenu : BaseMenu
{
	private static readonly int MIX_ANIM_HASH = Animator.StringToHash("Base Layer.Interact_02");

	[SerializeField]
	private Button m_MixButton;
	[SerializeField]
	private Image m_MixButtonImg;
	[SerializeField]
	private Image m_BottleImg;
	[SerializeField]
	private SkinShipTransferPerfumeItem[] m_TransferPefumeItems;
	[SerializeField]
	private UnityUIAtlas m_SkinShipUIAtlas;
	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;

	[SerializeField]
	private Animator m_MixAnim;
	[SerializeField]
	private Animator m_BottleAnim;

	[SerializeField]
	private GameObject m_AnimBottleObj;
	[SerializeField]
	private GameObject m_AnimCoverObj;

	[SerializeField]
	private ParticleSystem m_BottleParticleCross;
	[SerializeField]
	private ParticleSystem m_BottleParticleRiple;

	//チュートリアル用
	public GameObject m_SkinShipButton;

	//1桁～10桁の数字画像
	private UnityEngine.Sprite[] m_DigitSprites = new UnityEngine.Sprite[DIGIT_SPRITE_CREATE_COUNT];

	/// <summary>
	/// Static initializers run before any instance exists, so m_DigitSprites above still gets ten
	/// slots. Init fills indexes 0 to 9 from the names skp_label_number_0 to skp_label_number_9.
	/// </summary>
	private static readonly int DIGIT_SPRITE_CREATE_COUNT = 10;
	
	// チュートリアルでは合計999個までしか送れないため、999個制限する
	private const string DIGIT_LABEL_NAME = "skp_label_number_{0}";
	private const int TRANSFER_MAX_COUNT = 999;
	/// <summary>
	/// Formatted with MIX_BTN_BASE_OFF_NAME this gives "com_btn_l_special_off", and with an empty
	/// string it gives "com_btn_l_special".
	/// </summary>
	private const string MIX_BTN_BASE_NAME = "com_btn_l_special{0}";
	private const string MIX_BTN_BASE_OFF_NAME = "_off";
	private const string GLASS_BASE_NAME = "skp_glass_{0}";

	private const int ITEM_BREAK_PARTICLE_ORADER = 102;
	private const int BOTTLE_PARTICLE_ORDER = 102;



	/// <summary>
	/// Stays null until a request succeeds. TransferAnimStart and TransitionSkinShipADV both read
	/// it, so they run only after ApiSkinShipResultSuccess has set it.
	/// </summary>
	private SkinshipResponse m_SkinShipResultData = null;
	/// <summary>
	/// ApiSkinShipResult reads this without a null check, so the hash given to Init is expected to
	/// carry "userCardParamData".
	/// </summary>
	private CardData3 m_UserCardParamData = null;

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUIInit();

		//スプライト作成
		for(int i = 0; i < m_DigitSprites.Length; ++i)
		{
			m_DigitSprites[i] = m_SkinShipUIAtlas.GetSprite(string.Format(DIGIT_LABEL_NAME, i));
		}

		//カードユーザーデータ保持
		if(hash.ContainsKey("userCardParamData"))
		{	
			m_UserCardParamData = (CardData3)hash["userCardParamData"];
		}


		//値セットアップ
		for(int i=0; i<m_TransferPefumeItems.Length; i++)
		{
			int setCount = 0;
			// Caps each starting count at TRANSFER_MAX_COUNT. For example, a status value of 1500
			// becomes 999, while 42 stays 42.
			if(UserSession.GetStatusValues()[i] < TRANSFER_MAX_COUNT)
			{
				setCount = UserSession.GetStatusValues()[i];
			}
			else
			{
				setCount = TRANSFER_MAX_COUNT;
			}

			// Each item gets the button check and the layer-order method as callbacks, so changing
			// an item's count can re-evaluate the mix button.
			m_TransferPefumeItems[i].Init(setCount, MixButtonEnableCheck, m_DigitSprites, PerfumeItemOrderLayerChenge);
		}

		// The tutorial step starts only after the fade-in ends, and it points at the first item.
		ScreenManager.FadeIn(delegate{
			if(TutorialManager.IsTutorialPending == true)
			{
				TutorialManager.TutorialProcessRun(m_TransferPefumeItems[0].gameObject);
			}
		});


	}




	//スプライトのオーダー変更制御
	private void PerfumeItemOrderLayerChenge(bool isBack)
	{
		for(int i=0; i<m_TransferPefumeItems.Length; i++)
		{
			m_TransferPefumeItems[i].ParticleOraderLayerSet(isBack);
		}
	}


	//共通ボタン設定
	private void CommonUIInit()
	{
		CommonUI.ShowTitle(CommonUI.TitleKind.Relation, TextLocalizer.GetText(TextKeys.CommonList, string.Empty));

		CommonUI.HideFooter();
		CommonUI.ShowMagicQuartzItem();
		CommonUI.ShowHome();
	}


	//ボタンの押下制御設定
	void MixButtonEnableCheck()
	{
		// The button is turned off and shows the "_off" sprite only when every item count is zero.
		if(CheckTotalPefumeCount() == 0)
		{
			m_MixButton.enabled = false;
			ImageExtensions.SetSpriteFromAtlas(m_MixButtonImg, m_CommonUIAtlas, string.Format(MIX_BTN_BASE_NAME, MIX_BTN_BASE_OFF_NAME), false);
		}
		else
		{
			m_MixButton.enabled = true;
			ImageExtensions.SetSpriteFromAtlas(m_MixButtonImg, m_CommonUIAtlas, string.Format(MIX_BTN_BASE_NAME, string.Empty), false);
		}

		// On step SkinshipItemTransferAft_4, the first item's count, its object and the skin ship
		// button are passed to the tutorial. Any other step passes three nulls.
		if(TutorialManager.IsTutorialPending == true && TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.SkinshipItemTransfer) == false)
		{
			object hoge = null;
			object peFuObj = null;
			object aora = null;
			if(SingletonMonoBehaviour<TutorialManager>.Instance.CurrentStep == TutorialManager.TutorialStep.SkinshipItemTransferAft_4)
			{
				//1つ交換
				hoge = m_TransferPefumeItems[0].Count;
				peFuObj = m_TransferPefumeItems[0].gameObject;
				aora = m_SkinShipButton.gameObject;
			}
			TutorialManager.TutorialProcessRun(hoge, peFuObj, aora);
		}
	}


	//合計アイテム数取得処理
	private int CheckTotalPefumeCount()
	{
		int count = 0;
		for(int i=0; i<m_TransferPefumeItems.Length; i++)
		{
			count += m_TransferPefumeItems[i].Count;
		}

		return count;
	}


	//交換処理
	public void OnMix()
	{
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE((uint)eSoundSE.SE_017, false);

		ApiSkinShipResult();
	}


	//粉々パーティクルのオーダー生成
	private void BottleParticleOrderChange()
	{
		m_BottleParticleCross.GetComponent<Renderer>().sortingOrder = BOTTLE_PARTICLE_ORDER;
		m_BottleParticleRiple.GetComponent<Renderer>().sortingOrder = BOTTLE_PARTICLE_ORDER;
	}



	/// <summary>
	/// アニメーション再生所を考慮した瓶表示制御
	/// </summary>
	/// <param name="endCallback">End callback.</param>
	private IEnumerator TransferAnimStart(System.Action endCallback)
	{
		// Waits half a second before showing the animation objects.
		yield return new WaitForSeconds(0.5f);

		// Runs the sound sequence alongside the animation instead of waiting for it to finish.
		StartCoroutine(SoundPlay());

		//全てのアイテムを持ったアニメーション再生
		m_AnimCoverObj.SetActive(true);
		m_AnimBottleObj.SetActive(true);


		BottleParticleOrderChange();

		for(int i=0; i<m_TransferPefumeItems.Length; i++)
		{
		
			// Only items with a non-zero count swap to their animated stone and play the break
			// particles. Empty items only have their particle layer moved back.
			if(m_TransferPefumeItems[i].Count != 0)
			{
				m_TransferPefumeItems[i].GetStoneObj.SetActive(false);
				m_TransferPefumeItems[i].GetAnimStoneObj.SetActive(true);
				m_TransferPefumeItems[i].BreakParticleOrderChenge(ITEM_BREAK_PARTICLE_ORADER);
				m_TransferPefumeItems[i].AnimEnabled();
			}
			else
			{
				m_TransferPefumeItems[i].ParticleOraderLayerSet(true);
			}
		}


		//瓶の種類チェック
		int bottleType = m_SkinShipResultData.BottleType;
		// The bottle sprite comes from the server's BottleType, formatted into the skp_glass_{0}
		// name.
		ImageExtensions.SetSpriteFromAtlas(m_BottleImg, m_SkinShipUIAtlas, string.Format(GLASS_BASE_NAME, FriendTypeText.AppendZeroCountAtFirst(bottleType)), true);

		m_MixAnim.enabled = true;
		m_BottleAnim.enabled = true;

		bool isStatus = false;
		// Polls once per frame until CheckAnimExit reports that the mix state has finished. Only
		// then does endCallback, the story transition, run.
		while (isStatus == false)
		{
			isStatus = UserSession.CheckAnimExit(m_MixAnim, MIX_ANIM_HASH, 1);
			yield return null;
		}

		if(endCallback != null)
		{
			endCallback();
		}
	}


	/// <summary>
	/// 再生する音を制御
	/// </summary>
	/// <returns>The play.</returns>
	private IEnumerator SoundPlay()
	{
		SoundManager.PlaySE((uint)eSoundSE.SE_020, false);
		// Measured from when SoundPlay starts, SE_020 plays at 0 s, SE_021 at 1.1 s and SE_022 at
		// 1.9 s.
		yield return new WaitForSeconds(1.1f);

		SoundManager.PlaySE((uint)eSoundSE.SE_021, false);
		yield return new WaitForSeconds (0.8f);

		SoundManager.PlaySE((uint)eSoundSE.SE_022, false);

	}



	/// <summary>
	/// スキンシップポイント交換
	/// </summary>
	private void ApiSkinShipResult()
	{
		// The map is keyed "1", "2" and so on by item position. Only keys "1" to "4" are sent, so
		// at least four items must be set up.
		Dictionary<string, int> countList = GetAllCategoryCountList();
		
		Hashtable postData = new Hashtable();
		postData.Add("userID", UserSession.CurrentSession);
		postData.Add("userCardID", m_UserCardParamData.UserCardId);
		postData.Add("mstCardID", m_UserCardParamData.CardId);

		postData.Add("skinshipPoint1", countList["1"]);
		postData.Add("skinshipPoint2", countList["2"]);
		postData.Add("skinshipPoint3", countList["3"]);
		postData.Add("skinshipPoint4", countList["4"]);
		string urlBase = string.Empty;
		// While the tutorial is pending, the request goes to the tutorial endpoint instead of the
		// normal one.
		if(TutorialManager.IsTutorialPending == true)
		{
			urlBase = "tutorial/skinshipProcess";
		}
		else
		{
			urlBase = "skinship/process";
		}

		// On success, the response is handled first and the tutorial step is advanced afterwards.
		// On failure, ApiSkinShipFaild just yields one frame and does nothing more.
		Api.Request(urlBase, postData, 
		delegate(object result) 
		{
			ApiSkinShipResultSuccess(result);
			if(TutorialManager.IsTutorialPending == true)
			{
				TutorialManager.TutorialProcessRun(m_SkinShipButton);
			}
		}, ApiSkinShipFaild, true);
	}


	/// <summary>
	/// API受け取り処理
	/// </summary>
	/// <param name="result">Result.</param>
	private void ApiSkinShipResultSuccess(object result)
	{
		// If the result is null, no data is stored and no animation starts, so the menu stays as
		// it is.
		if(result != null)
		{
			m_SkinShipResultData = new SkinshipResponse(result);
			if(m_SkinShipResultData != null)
			{
				SoundManager.FadeOutVolumeBGM(2f);
				StartCoroutine(TransferAnimStart(TransitionSkinShipADV));
			}
		}
	}



	/// <summary>
	/// APIエラー受け取り処理
	/// </summary>
	/// <returns>The faild.</returns>
	private IEnumerator ApiSkinShipFaild()
	{
		yield return null;
	}



	/// <summary>
	/// ストーリー遷移
	/// </summary>
	private void TransitionSkinShipADV()
	{
		Dictionary<string, object> hash = new Dictionary<string, object>();
		// Sets back_menu to the card status menu. SetSkinShipResultData hands that menu the card
		// and the result, so it can show them when the story returns there.
		hash.Add("story_name", m_SkinShipResultData.Script);
		hash.Add("type",  StoryScene.StoryType.SKINSHIP);
		hash.Add("back_menu", SceneId.SkinShipCardStatus);

		SkinShipCardStatusMenu.SetSkinShipResultData(true, m_UserCardParamData, m_SkinShipResultData);

		StoryScene.Hash = hash;

		// Fades to white over 0.5 s and then loads the Story scene.
		ScreenManager.FadeOut(0.5f, Color.white, delegate ()
		{
			UnitySceneManager.LoadScene(SceneName.Story, null, true);
		});
	}


	protected override void OnBack()
	{
		base.OnBack();
		// Re-enables fading before the fade-out that loads the card status menu.
		ScreenManager.FadeEnabled = true;

		ScreenManager.FadeOut(delegate ()
		{
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, null, false);
		});
	}



	/// <summary>
	/// ストーン購入画面
	/// </summary>
	public void onStoneShop()
	{
	}


	public override void OnExit()
	{
		base.OnExit();
	}



	/// <summary>
	/// 全カテゴリーのチェック数を取得する
	/// </summary>
	/// <returns>The all category count list.</returns>
	private Dictionary<string, int> GetAllCategoryCountList()
	{
		Dictionary<string, int> countList = new Dictionary<string, int>();
		for(int i=0; i<m_TransferPefumeItems.Length; i++)
		{
			// Keys are one-based, so item 0 is stored as "1" and item 3 as "4", which matches the
			// skinshipPoint fields.
			countList.Add(string.Format("{0}", (i+1).ToString()), m_TransferPefumeItems[i].Count);
		}
		return countList;
	}
}
