/*
 * Runs the gacha result screen. Start takes the last drawn cards, or a single placeholder card
 * when there are none, and schedules delayed callbacks that set playState to PLAYING and fill
 * animationRoutine. Update then steps a state machine on playState: it starts PlayResultRoutine,
 * watches for the result state to end, and restarts playback when input requests NEXT_ANIM.
 * CDLNDDGHHPM handles input by counting animationRoutine down or requesting NEXT_ANIM, and
 * MMPJCBGDDGN releases the images. Stand sprites, crest sprites and blur textures share one index
 * per result position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GachaResultAnimation : BaseMenu
{
	public AsyncUIImage m_BushoStandImge;

	public AsyncUIImage m_BushoStandMaskImg;

	public RawImage m_BushoStandBlurRawImg1;

	public RawImage m_BushoStandBlurRawImg2;

	public RawImage m_BushoStandBlurRawImg3;

	public AsyncUIImage m_BushoNameImg;

	public AsyncUIImage m_BushoCrestImg;

	public AsyncUIImage m_BushoCrestBlurImg;

	public UnityUIAtlas m_GachaCrestAtlas;

	public GameObject[] m_RareIcons;

	public Animator m_GachaResultAnimator;

	public bool hideBack;

	public AssetBank m_AssetBank;

	public AudioClip m_AudioStart;

	public Material m_ScreenBurrMaterial;

	private List<CardMaster> resultCards;

	private int lateUpdateCount;

	private int playIndex = 0;

	private bool canClose;

	private Material blurMaterial;

	private float animationRoutine;

	public static float AnimationSpeed;

	private static readonly int TenRenTransitionHash;

	private static readonly int MultiStartTrigger;

	private static readonly int ResultHash;

	private int resultIndex;

	private int currentStateHash;

	private float waitSeconds;

	public bool isReady;

	private RenderTexture[] blurTextures;

	private Sprite[] standSprites;

	private Sprite[] kamonSprites;

	private static readonly string KamonImageFormat;

	private static readonly string ZeroSuffix;

	private static readonly string KamonBlurImageFormat;

	private static readonly string NextTrigger;

	private static readonly string ResultEndBool;

	private static readonly string PlayingFalseTrigger;

	private static readonly string PlayingTrueTrigger;

	private CardMaster voiceCard;

	private List<int> voiceRareLevels;

	private string voiceKey;

	private bool voicePlayed;

	public void Awake()
	{
		// The arrays start empty rather than null, so the Length check in MMPJCBGDDGN finds
		// nothing to release before any texture is assigned.
		blurTextures = new RenderTexture[0];
		standSprites = new Sprite[0];
		kamonSprites = new Sprite[0];
		// The same mode is requested again in LateUpdate for the first 30 frames.
		ScreenModeKeeper.RequestMode(ScreenMode.FFGKNIONGKF);
	}

	public IEnumerator Start()
	{
		lateUpdateCount = 0;
		ScreenManager.MLHPBAJKFLH();
		MenuManager.CGGBELEPIBI = true;
		Debug.Log("GachaResultAnimation.Start", null);
		base.NPBEMPKEPMB();
		GachaDrawSwitches.CJLGIABIABD().SetSwitches(true, false);
		SoundManager.StopAllSE();
		SoundManager.PlayBGM(19u);
		if (LastGachaDraw.LastDrawCards != null && LastGachaDraw.LastDrawCards.Count > 0)
		{
			CardMaster busho = LastGachaDraw.LastDrawCards[0];
			ScreenManager.FadeEnabled = false;
			ScreenManager.FadeEnabled = false;
			ScreenManager.FadeEnabled = false;
			// With six or more cards, the shared screen material takes the main texture, offset
			// and scale of m_ScreenBurrMaterial, so it shows this screen's texture.
			if (LastGachaDraw.LastDrawCards.Count >= 6)
			{
				Material screenBurrMaterial = ScreenManager.GetScreenBurrMaterial();
				screenBurrMaterial.SetTexture("_MainTex", m_ScreenBurrMaterial.GetTexture("_MainTex"));
				screenBurrMaterial.SetTextureOffset("_MainTex", m_ScreenBurrMaterial.GetTextureOffset("_MainTex"));
				screenBurrMaterial.SetTextureScale("_MainTex", m_ScreenBurrMaterial.GetTextureScale("_MainTex"));
			}
			// The three callbacks run at 0.8, 1.0 and 1.2 seconds, and each one overwrites
			// animationRoutine, so the 1.2 second value is the one left. With canClose set, a
			// first card of rarity 3 gives ShowResultWaitRoutine(0) = 10.
			DelayedAction.RunAfter(delegate
			{
				ScreenManager.FadeEnabled = true;
				playState = AnimationPhase.PLAYING;
				canClose = true;
				SoundManager.PlayJingle(0u);
				animationRoutine = ShowResultWaitRoutine(0);
				SoundManager.PlaySE(90u, true);
			}, 0.8f);
			DelayedAction.RunAfter(delegate
			{
				ScreenManager.FadeEnabled = true;
				playState = AnimationPhase.PLAYING;
				canClose = true;
				SoundManager.PlayBGM(0u);
				// The first card's rarity goes through the ShowResultRoutine lookup, and any value
				// outside its case lists gives 0.
				animationRoutine = ShowResultRoutine(busho.CardRare);
				SoundManager.PlaySE(4294967198u, true);
			}, 1f);
			DelayedAction.RunAfter(delegate
			{
				ScreenManager.FadeEnabled = true;
				playState = AnimationPhase.PLAYING;
				canClose = true;
				SoundManager.PlayBGM(1u);
				animationRoutine = ShowResultWaitRoutine(0);
				SoundManager.PlaySE(89u, true);
			}, 1.2f);
			// The list is assigned at once, well before the 0.8 second callback reads
			// resultCards[0].
			resultCards = LastGachaDraw.LastDrawCards;
		}
		else
		{
			// The placeholder keeps resultCards non-empty so later indexing at 0 has an element.
			// No callbacks are scheduled here, so this branch never sets playState.
			CardMaster card = new CardMaster
			{
				CardRare = 1,
				CardId = 2251204321u
			};
			resultCards = new List<CardMaster>();
			resultCards.Add(card);
		}
		yield break;
	}

	public void Update()
	{
		switch (playState)
		{
		case AnimationPhase.PLAYING:
			// Playback waits until StartDelay has been counted down, one frame's deltaTime at a
			// time.
			if (base.StartDelay > 0f)
			{
				base.StartDelay -= Time.deltaTime;
				break;
			}
			// The ids are sorted in descending order before index 0 plays, because
			// PlayResultRoutine looks up each card by its position in this list.
			resultCharacterIds.Sort((uint a, uint b) => b.CompareTo(a));
			playIndex = 0;
			playState = AnimationPhase.PLAYING_ANIM;
			StartCoroutine(PlayResultRoutine(playIndex));
			break;
		case AnimationPhase.PLAYING_ANIM:
			// Once the screen animation has stopped, this polls for the exit of the ResultHash
			// state with a 0.5 second wait. That can end the phase apart from the loop inside
			// PlayResultRoutine.
			if (ScreenManager.ScreenAnimation != null && !ScreenManager.ScreenAnimation.isPlaying)
			{
				currentStateHash = ResultHash;
				waitSeconds = 0.5f;
				isReady = false;
				if (UserSession.CheckAnimExit(m_GachaResultAnimator, currentStateHash, waitSeconds))
				{
					isReady = true;
				}
				if (isReady)
				{
					playState = AnimationPhase.END;
				}
			}
			break;
		case AnimationPhase.NEXT_ANIM:
			// Running coroutines, including any voice wait, are stopped first so that only one
			// PlayResultRoutine drives the animator.
			StopAllCoroutines();
			playState = AnimationPhase.PLAYING_ANIM;
			StartCoroutine(PlayResultRoutine(playIndex));
			break;
		}
	}

	public void OnMsgAnimEnded()
	{
		// The material is swapped only when blurMaterial and all five screen objects exist. The
		// countdown is then refilled if it has run out.
		if (blurMaterial != null && ScreenManager.IANKBACLPBO() != null && ScreenManager.LCFJPLLFKKF() != null && ScreenManager.KBBMLFEFKCI() != null && ScreenManager.KIEPJEJFEFG() != null && ScreenManager.IEAEMCMBAGK() != null)
		{
			ScreenManager.IANKBACLPBO().GetComponent<Renderer>().material = blurMaterial;
			ScreenManager.LCFJPLLFKKF().GetComponent<Renderer>().material = blurMaterial;
			ScreenManager.KBBMLFEFKCI().GetComponent<Renderer>().material = blurMaterial;
			ScreenManager.KIEPJEJFEFG().GetComponent<Renderer>().material = blurMaterial;
			ScreenManager.IEAEMCMBAGK().GetComponent<Renderer>().material = blurMaterial;
		}
		if (animationRoutine <= 0f)
		{
			animationRoutine = ShowResultWaitRoutine(0);
		}
	}

	public void PlaySe()
	{
		SoundManager.PlaySE(116u, false);
	}

	private void LateUpdate()
	{
		// The mode request is repeated only for the first 30 LateUpdate calls and then stops.
		if (lateUpdateCount < 30)
		{
			ScreenModeKeeper.RequestMode(ScreenMode.FFGKNIONGKF);
			lateUpdateCount++;
		}
	}

	public void CDLNDDGHHPM()
	{
		// Input is ignored while the screen is closing, or when canClose is false and the base
		// flag is set.
		if (isClosing || (!canClose && base.NDJMBDJFHAG))
		{
			return;
		}
		// While the countdown is positive and the animator state has finished (normalizedTime of
		// at least 1) or playback is still PLAYING, input only subtracts deltaTime. Once the value
		// reaches 0.0001 or less it is refilled, for example back to 10 for a rarity 3 card.
		if (animationRoutine > 0f && m_GachaResultAnimator != null)
		{
			if (m_GachaResultAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f || playState == AnimationPhase.PLAYING)
			{
				animationRoutine -= Time.deltaTime;
				if (animationRoutine <= 0.0001f)
				{
					animationRoutine = ShowResultWaitRoutine(0);
				}
				return;
			}
		}
		if (playState == AnimationPhase.PLAYING)
		{
			if (playState == AnimationPhase.END)
			{
				canClose = false;
				OnBack();
			}
			else
			{
				// Update sees NEXT_ANIM on its next call and restarts PlayResultRoutine at
				// playIndex.
				playState = AnimationPhase.NEXT_ANIM;
				SoundManager.PlaySE(137u, false);
			}
		}
	}

	public void MMPJCBGDDGN()
	{
		// Nothing is released while any screen animation plays, so the call has to be repeated
		// later.
		if (ScreenManager.AnyAnimationPlaying)
		{
			return;
		}
		m_BushoStandMaskImg.ReleaseSprite();
		m_BushoStandImge.ReleaseSprite();
		// Each blur texture is handed to the loader before the three raw images drop their
		// references.
		if (blurTextures != null && blurTextures.Length > 0)
		{
			foreach (RenderTexture item in blurTextures)
			{
				AsyncResourceLoader.HPDHLGCFCJG(item);
			}
		}
		m_BushoStandBlurRawImg1.texture = null;
		m_BushoStandBlurRawImg2.texture = null;
		m_BushoStandBlurRawImg3.texture = null;
		m_BushoNameImg.ReleaseSprite();
		m_BushoCrestImg.ReleaseSprite();
		m_BushoCrestBlurImg.ReleaseSprite();
	}

	/// <summary>
	/// Each rarity is added at most once. Rarity 5 is added first when any card has rarity 3. For
	/// cards of rarity [1, 3, 2] the list becomes [5, 1, 3, 2], which the caller sorts to [5, 3, 2,
	/// 1].
	/// </summary>
	private List<int> CollectResultIds(List<int> resultIds)
	{
		if (!resultIds.Contains(5) && resultCards.Exists((CardMaster c) => c.CardRare == 3))
		{
			resultIds.Add(5);
		}
		if (resultIds.Contains(5))
		{
			// Whenever 5 is present, both switches are turned off.
			GachaDrawSwitches.CJLGIABIABD().SetSwitches(false, false);
		}
		for (int i = 0; i < resultCards.Count; i++)
		{
			if (resultIds.Contains(resultCards[i].CardRare))
			{
				continue;
			}
			if (!resultIds.Contains(3) && resultCards[i].CardRare == 3)
			{
				resultIds.Add(3);
				continue;
			}
			if (!resultIds.Contains(2) && resultCards[i].CardRare == 2)
			{
				resultIds.Add(2);
				continue;
			}
			if (!resultIds.Contains(1) && resultCards[i].CardRare == 1)
			{
				resultIds.Add(1);
				continue;
			}
			if (!resultIds.Contains(4) && resultCards[i].CardRare == 4)
			{
				resultIds.Add(4);
			}
			else if (!resultIds.Contains(0) && resultCards[i].CardRare == 0)
			{
				resultIds.Add(0);
			}
			else if (!resultIds.Contains(6) && resultCards[i].CardRare == 6)
			{
				resultIds.Add(6);
			}
		}
		Debug.Log("result_screen_outlist:", null);
		foreach (int item in resultIds)
		{
			Debug.Log(string.Concat(item, "(", GetRarityKey(item), ")"), null);
		}
		return resultIds;
	}

	/// <summary>
	/// Maps a rarity to an animator bool name, and any unlisted value, such as 0, gets the white
	/// title key.
	/// </summary>
	private string GetRarityKey(int rareLevel)
	{
		switch (rareLevel)
		{
		case 5:
			return "bool_title_gold";
		case 3:
			return "bool_result_gold";
		case 2:
			return "bool_result_silver";
		case 1:
			return "bool_result_brozen";
		case 6:
			return "bool_title_blue";
		case 4:
			return "bool_title_red";
		default:
			return "bool_title_white";
		}
	}

	private void ApplyStandVoice(CardMaster card)
	{
		ScreenManager.DispFadeBoad(false, Color.black);
		if (card != null)
		{
			// Rarity 3 is kept as it is, and every other card's rarity is read again from the
			// master table by card id.
			int[] array = new int[resultCards.Count];
			for (int i = 0; i < resultCards.Count; i++)
			{
				uint cardId = resultCards[i].GetCardId();
				if (resultCards[i].CardRare == 3)
				{
					array[i] = 3;
				}
				else
				{
					array[i] = MasterTable<CardMaster>.Get(cardId.ToString()).CardRare;
				}
			}
			int[] array2 = StandVoiceCardPicker.PickCards(array, card.CardId, card.CardRare);
			// A null result from PickCards means no voice is applied.
			if (array2 == null)
			{
				return;
			}
			int[] array3 = array2;
			List<int> list = new List<int>();
			List<int> list2 = new List<int>();
			int[] array4 = array3;
			foreach (int num in array4)
			{
				if (num != -1)
				{
					// Entries of -1 are skipped. Index 0 is stored as 1, and each distinct rarity
					// of a picked card is recorded once.
					list2.Add(num + 1);
					if (!list.Contains(resultCards[num].CardRare))
					{
						list.Add(resultCards[num].CardRare);
					}
				}
			}
			voiceKey = OBHAGOOFLMP.FMHJPJIJCGD(list, list2);
			// When SE 5 is not playing, the routine starts and plays it on its first step.
			// Otherwise SE 5 is played at once.
			if (!SoundManager.IsPlayingSE(5u))
			{
				voiceCard = card;
				voiceRareLevels = list;
				voicePlayed = false;
				StartCoroutine(WaitVoiceRoutine());
			}
			else
			{
				SoundManager.PlaySE(5u, false);
			}
		}
	}

	private IEnumerator WaitVoiceRoutine()
	{
		// Waits frame by frame until SE 5 stops, then plays it once.
		while (SoundManager.IsPlayingSE(5u))
		{
			yield return null;
		}
		SoundManager.PlaySE(5u, false);
		yield break;
	}

	private IEnumerator CreateRevealRoutine(int index)
	{
		Debug.Log(string.Concat("Look index:", index.ToString()), null);
		m_GachaResultAnimator.SetTrigger(PlayingTrueTrigger);
		m_GachaResultAnimator.enabled = true;
		// Gives the PlayingTrue trigger 0.2 seconds before the next trigger is set.
		yield return new WaitForSeconds(0.2f);
		m_GachaResultAnimator.SetTrigger(NextTrigger);
		float startTime = 0f;
		// startTime stays at 0, so the exit check always uses 0.5 seconds.
		while (!UserSession.CheckAnimExit(m_GachaResultAnimator, MultiStartTrigger, 0.5f + startTime))
		{
			yield return null;
		}
		Debug.Log("Look end", null);
		yield break;
	}

	public void StartEffett()
	{
		OnMsgAnimEnded();
	}

	private IEnumerator LoadBushoImages(int index, uint bushoId)
	{
		// The index has to be valid for standSprites, blurTextures and kamonSprites alike.
		ImageExtensions.SetSprite(m_BushoStandMaskImg, standSprites[index], false);
		ImageExtensions.SetSprite(m_BushoStandImge, standSprites[index], false);
		m_BushoStandBlurRawImg1.texture = blurTextures[index];
		m_BushoStandBlurRawImg2.texture = blurTextures[index];
		m_BushoStandBlurRawImg3.texture = blurTextures[index];
		ImageExtensions.SetSprite(m_BushoNameImg, kamonSprites[index], false);
		// Crest sprite names format the id with at least two digits, so 7 becomes "07".
		ImageExtensions.SetSprite(m_BushoCrestImg, m_GachaCrestAtlas.GetSprite(string.Format(KamonImageFormat, bushoId.ToString(ZeroSuffix))), false);
		ImageExtensions.SetSprite(m_BushoCrestBlurImg, m_GachaCrestAtlas.GetSprite(string.Format(KamonBlurImageFormat, bushoId.ToString(ZeroSuffix))), false);
		yield break;
	}

	private IEnumerator PlayResultRoutine(int index)
	{
		bool hasFiveStar = false;
		resultIndex = index;
		currentStateHash = 0;
		// With no ids, the routine ends without setting END.
		if (resultCharacterIds.Count == 0)
		{
			yield break;
		}
		CardMaster card = MasterTable<CardMaster>.Get(resultCharacterIds[index].ToString());
		if (card == null)
		{
			yield break;
		}
		if (index == 0)
		{
			List<int> rareLevels = new List<int>();
			rareLevels = CollectResultIds(rareLevels);
			// Sorting in descending order puts the highest rarity first, and that rarity picks the
			// animator bool.
			rareLevels.Sort((int a, int b) => b - a);
			string animationKey = GetRarityKey(rareLevels[0]);
			if (rareLevels[0] == 5)
			{
				ApplyStandVoice(card);
				hasFiveStar = true;
			}
			yield return null;
			// The bool is set one frame after the voice setup.
			m_GachaResultAnimator.SetBool(animationKey, true);
		}
		else
		{
			bool isWaiting = false;
			// Later indexes wait until layer 0 is in the TenRenTransitionHash state, then wait
			// another 0.5 seconds.
			do
			{
				if (IsStateInProgress(TenRenTransitionHash, 0))
				{
					isWaiting = true;
				}
				yield return null;
			}
			while (!isWaiting);
			yield return new WaitForSeconds(0.5f);
		}
		if (index == 0)
		{
			yield return CreateRevealRoutine(index);
		}
		else
		{
			m_GachaResultAnimator.SetTrigger(MultiStartTrigger);
			yield return SetBushoStandImages(index);
		}
		for (int i = 0; i < m_RareIcons.Length; i++)
		{
			// Icon i is active when CardRare - 1 >= i, so rarity 3 turns on icons 0, 1 and 2.
			m_RareIcons[i].SetActive(card.CardRare - 1 >= i);
		}
		if (index == 0)
		{
			m_GachaResultAnimator.enabled = true;
			// The fade-in callback shows the result, passing along whether rarity 5 was found.
			yield return ScreenManager.FadeIn(delegate
			{
				ShowResultNow(hasFiveStar);
			});
			currentStateHash = ResultHash;
			waitSeconds = 0.5f;
		}
		else
		{
			// On this path currentStateHash stays at the 0 set above, and waitSeconds keeps its
			// earlier value.
			StartSkipRoutine();
		}
		isReady = false;
		// Polls every frame until the state exit is reported, then sets END.
		do
		{
			if (UserSession.CheckAnimExit(m_GachaResultAnimator, currentStateHash, waitSeconds))
			{
				isReady = true;
			}
			yield return null;
		}
		while (!isReady);
		playState = AnimationPhase.END;
	}

	public int ShowResultWaitRoutine(int index)
	{
		int rare = resultCards[index].CardRare;
		// A rarity outside 0 to 5 gives 0.
		if (rare < 0 || rare > 5)
		{
			return 0;
		}
		// With canClose set, rarity r gives r + 7 (for example 2 gives 9). Otherwise it gives r +
		// 1 (2 gives 3).
		if (canClose)
		{
			switch (rare)
			{
			case 0:
				return 7;
			case 1:
				return 8;
			case 2:
				return 9;
			case 3:
				return 10;
			case 4:
				return 11;
			case 5:
				return 12;
			}
		}
		switch (rare)
		{
		case 0:
			return 1;
		case 1:
			return 2;
		case 2:
			return 3;
		case 3:
			return 4;
		case 4:
			return 5;
		case 5:
			return 6;
		}
		return 0;
	}

	private int ShowResultRoutine(int rare)
	{
		// Only the listed values map to 0 through 5, and every other value gives 0.
		switch (rare)
		{
		case 189:
		case 200:
		case 211:
		case 222:
		case 232:
		case 243:
			return 0;
		case 246:
		case 251:
		case 264:
		case 273:
		case 283:
		case 292:
		case 300:
		case 308:
		case 322:
			return 1;
		case 324:
		case 329:
		case 333:
		case 341:
		case 347:
		case 353:
		case 361:
		case 369:
		case 374:
		case 382:
		case 387:
		case 397:
		case 402:
		case 407:
		case 414:
		case 419:
		case 421:
		case 424:
		case 427:
			return 2;
		case 429:
		case 434:
		case 436:
		case 437:
		case 441:
		case 445:
		case 449:
		case 458:
		case 462:
		case 466:
		case 469:
		case 471:
		case 472:
		case 473:
		case 474:
		case 477:
		case 480:
		case 482:
		case 483:
		case 484:
		case 485:
			return 3;
		case 494:
		case 500:
		case 503:
		case 506:
		case 508:
		case 511:
		case 514:
		case 515:
		case 516:
		case 517:
		case 518:
		case 519:
		case 520:
		case 534:
		case 535:
		case 536:
		case 537:
		case 91:
		case 87:
			return 4;
		case 540:
		case 541:
		case 542:
		case 543:
		case 544:
		case 545:
		case 553:
		case 554:
		case 555:
		case 556:
		case 570:
		case 573:
		case 574:
		case 75:
		case 79:
			return 5;
		default:
			return 0;
		}
	}

	/// <summary>
	/// The animator state hashes are computed once here, so each frame's checks compare integers
	/// instead of hashing strings.
	/// </summary>
	static GachaResultAnimation()
	{
		AnimationSpeed = 1f;
		TenRenTransitionHash = Animator.StringToHash("Base Layer.grp_gachaResult_brozen_03");
		MultiStartTrigger = Animator.StringToHash("Base Layer.Look");
		ResultHash = Animator.StringToHash("Base Layer.grp_gachaResult_brozen_04");
		KamonImageFormat = "ccBustup_{0}";
		ZeroSuffix = "D2";
		KamonBlurImageFormat = "crs_{0}";
		NextTrigger = "nextTrigger";
		ResultEndBool = "bool_result_end";
		PlayingFalseTrigger = "PlayingFalse";
		PlayingTrueTrigger = "PlayingTrue";
	}
}
