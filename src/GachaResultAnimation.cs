/*
 * Drives the gacha result screen from loading through playback to closing. Init shows the skin
 * layout and starts a loader coroutine that reads the result list, the list parameters and the
 * selected index from the argument dictionary. For each result record it loads a main sprite and
 * then an alternate sprite, renders one blurred texture per stand sprite, reinstalls story voice
 * and calls StartResultRoutine. That method chooses Single or Multi mode from the number of
 * collected card ids. Tap handlers start the stored animation on the first tap, then skip or
 * advance using playState, isFadingOut and resultIndex, and every close path stops both coroutines
 * before OpenResultMenu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GachaResultAnimation : BaseMenu 
{
	/// <summary>
	/// Starts as END. BeginResultPlayback and BeginFinalPlayback switch it to PLAYING, and the skip
	/// and advance handlers branch on it: PLAYING fades out, END moves on.
	/// </summary>
	AnimationPhase playState = AnimationPhase.END;

	/// <summary>
	/// The loader appends each record's CardId here, including records with no CardMaster entry.
	/// Its count picks Single or Multi mode and bounds resultIndex.
	/// </summary>
	List<uint> resultCharacterIds = new List<uint>();
	List<ulong> resultCardIds = new List<ulong>();

	/// <summary>
	/// Stays -1 unless the loader finds an index in the arguments.
	/// </summary>
	int selectedIndex = -1;
	/// <summary>
	/// CollectRewards appends to this only when both the card and its character resolve, so it can
	/// end up shorter than the rarity list.
	/// </summary>
	List<uint> kamonIds = new List<uint>();

	/// <summary>
	/// Marks PLAYING and clears canClose, so OnCloseRequested ignores requests during this
	/// playback. It passes 3 for a rare result and 0 otherwise, and it only stores animationRoutine
	/// without starting it.
	/// </summary>
	void BeginResultPlayback(bool isRare)
	{
		ScreenManager.FadeEnabled = false;
		playState = AnimationPhase.PLAYING;
		canClose = false;
		SoundManager.PlayBGM(1U);
		if (isRare)
		{
			animationRoutine = ShowResultWaitRoutine(3);
		}
		else
		{
			animationRoutine = ShowResultWaitRoutine(0);
		}
		SoundManager.PlaySE(2U, true);
	}

	void SkipToEnd2()
	{
		// The two guards make a second tap during a fade a no-op. While PLAYING it stops sounds
		// and the running animation, then fades to FadeOutAndClose; once the reveal has ended (END) it goes straight
		// to the menu.
		if (playState == AnimationPhase.PLAYING)
		{
			if (isFadingOut)
			{
				return;
			}
			isFadingOut = true;
			SoundManager.StopAllSE(false, 1693f);
			SoundManager.StopAllVoice();
			if (animationCoroutine != null)
			{
				StopCoroutine(animationCoroutine);
			}
			// Fading is turned on for this transition. FadeOutAndClose then fades back out, and
			// ResetScreenState turns it off again.
			ScreenManager.FadeEnabled = true;
			m_FadeObject.FadeIn(79f, new Action(FadeOutAndClose));
			return;
		}
		else if (playState == AnimationPhase.END)
		{
			StopAndClose();
		}
	}

	/// <summary>
	/// Builds a GachaAnimationRoutine bound to this screen and a start index. Nothing runs until
	/// the result is passed to StartCoroutine: StartResultRoutine passes 0 and StartIntroRoutine
	/// passes 1.
	/// </summary>
	IEnumerator CreateMultiRoutine(int index)
	{
		GachaResultAnimation.GachaAnimationRoutine routine = new GachaResultAnimation.GachaAnimationRoutine();
		routine.Index = index;
		routine.Owner = this;
		return routine;
	}

	/// <summary>
	/// Runs when the fade-in completes. It snaps the animator to the idle result state and records
	/// that hash so currentStateHash matches what is shown, then fades out and ends with
	/// ResetScreenState.
	/// </summary>
	void FadeOutAndClose()
	{
		m_GachaResultAnimator.Play(IdleResultHash);
		currentStateHash = IdleResultHash;
		m_FadeObject.FadeOut(832f, ResetScreenState);
	}

	static void ResetScreenState()
	{
		ScreenManager.FadeEnabled = false;
	}

	/// <summary>
	/// The loader runs as a coroutine, so Init returns before any sprite or texture is ready and
	/// before drawMode is set.
	/// </summary>
	public override void Init(Dictionary<string, object> arguments)
	{
		base.Init(arguments);
		ShowSkinLayout();
		StartCoroutine(MakeParam(arguments));
	}

	/// <summary>
	/// In either mode the first tap sets isAnimating and starts the stored animationCoroutine with
	/// StartParameter false. Later taps skip in Single mode or advance in Multi mode. In None mode
	/// taps do nothing, and the first tap relies on animationCoroutine having been assigned.
	/// </summary>
	public void OnAdvanceTap()
	{
		if (drawMode == PlayMode.Single)
		{
			if (!isAnimating)
			{
				isAnimating = true;
				m_GachaResultAnimator.SetBool(StartParameter, false);
				StartCoroutine(animationCoroutine);
				return;
			}
			SkipToEnd2();
		}
		else if (drawMode == PlayMode.Multi)
		{
			if (!isAnimating)
			{
				isAnimating = true;
				m_GachaResultAnimator.SetBool(StartParameter, false);
				StartCoroutine(animationCoroutine);
				return;
			}
			AdvanceResult();
		}
	}

	/// <summary>
	/// Same flow as OnAdvanceTap, except that the first tap in Multi mode sets StartParameter to
	/// true.
	/// </summary>
	public void HandleTapAdvance()
	{
		if (drawMode == PlayMode.Single)
		{
			if (!isAnimating)
			{
				isAnimating = true;
				m_GachaResultAnimator.SetBool(StartParameter, false);
				StartCoroutine(animationCoroutine);
				return;
			}
			SkipToEnd2();
		}
		else if (drawMode == PlayMode.Multi)
		{
			if (!isAnimating)
			{
				isAnimating = true;
				m_GachaResultAnimator.SetBool(StartParameter, true);
				StartCoroutine(animationCoroutine);
				return;
			}
			AdvanceResult();
		}
	}

	/// <summary>
	/// Appends the rarity of each result card found in CardMaster to the caller's list and returns
	/// that same list. For example, with ids A, B and C where B has no entry, two rarities are
	/// added. Each call also appends to kamonIds again, so a second call repeats its entries.
	/// </summary>
	List<int> CollectRewards(List<int> rareList)
	{
		for (int i = 0; i < resultCharacterIds.Count; i++)
		{
			CardMaster card = MasterTable<CardMaster>.Find(resultCharacterIds[i].ToString());
			if (card != null)
			{
				rareList.Add(card.CardRare);
				CharacterMaster chara = MasterTable<CharacterMaster>.Find(card.GetCharaId().ToString());
				if (chara != null)
				{
					kamonIds.Add(chara.UnionId);
				}
			}
		}
		return rareList;
	}

	/// <summary>
	/// Only builds the loader; the caller has to start it. Its first step reads keys from
	/// arguments, so a non-null dictionary must be supplied by then.
	/// </summary>
	public IEnumerator LoadResultRoutine(Dictionary<string, object> arguments = null)
	{
		GachaResultAnimation.GachaIconLoadEnumerator enumerator = new GachaResultAnimation.GachaIconLoadEnumerator();
		enumerator.arguments = arguments;
		enumerator.Owner = this;
		return enumerator;
	}

	/// <summary>
	/// Called once loading finishes. More than one id selects Multi mode, with the animation
	/// routine starting at index 0. One id, or none, selects Single mode with WaitForResultRoutine.
	/// For example, 10 records go to Multi and 1 record goes to Single.
	/// </summary>
	void StartResultRoutine()
	{
		if (resultCharacterIds.Count > 1)
		{
			drawMode = PlayMode.Multi;
			mainRoutine = CreateMultiRoutine(0);
			StartCoroutine(mainRoutine);
			return;
		}
		drawMode = PlayMode.Single;
		mainRoutine = WaitForResultRoutine();
		StartCoroutine(mainRoutine);
	}

	/// <summary>
	/// Factory like CreateMultiRoutine that returns an unstarted CardState enumerator.
	/// </summary>
	IEnumerator CreateCloseRoutine(int index)
	{
		GachaResultAnimation.CardState routine = new GachaResultAnimation.CardState();
		routine.Index = index;
		routine.Owner = this;
		return routine;
	}

	/// <summary>
	/// Factory that returns an unstarted BushoImageIterator for the given index.
	/// </summary>
	IEnumerator CreateFinishRoutine(int index)
	{
		GachaResultAnimation.BushoImageIterator routine = new GachaResultAnimation.BushoImageIterator();
		routine.Index = index;
		routine.Owner = this;
		return routine;
	}

	/// <summary>
	/// The first result (index 0) goes through fade-in while PLAYING. Every result advances once
	/// its reveal has ended (END), and the last one finishes.
	/// </summary>
	void AdvanceResult()
	{
		if (resultIndex == 0)
		{
			if (playState == AnimationPhase.PLAYING)
			{
				if (isFadingOut)
				{
					return;
				}
				isFadingOut = true;
				// Same stop sequence as SkipToEnd2, except that FadeEnabled is left false before
				// the fade.
				SoundManager.StopAllSE(true, 1442f);
				SoundManager.StopAllVoice();
				if (animationCoroutine != null)
				{
					StopCoroutine(animationCoroutine);
				}
				ScreenManager.FadeEnabled = false;
				m_FadeObject.FadeIn(143f, new Action(FadeOutAndClose));
				return;
			}
			else if (playState == AnimationPhase.END)
			{
				// The increment happens before the bounds check. Once past the last result in END
				// nothing plays, and resultIndex stays past the end.
				resultIndex++;
				if (resultIndex < resultCharacterIds.Count)
				{
					PlayTriggerAndAdvance(MultiStartTrigger);
					return;
				}
			}
		}
		else if (playState == AnimationPhase.END)
		{
			// Example with 3 results: at index 1, a tap in END raises it to 2, which is below 3,
			// so NextTrigger plays. The next tap in END makes it 3 and the screen closes through
			// StopAndClose.
			resultIndex++;
			if (resultIndex < resultCharacterIds.Count)
			{
				PlayTriggerWithSequence(NextTrigger);
				return;
			}
			StopAndClose();
		}
	}

	/// <summary>
	/// Starts at 1, so the first result's icon stays loaded. ReleaseAllIcons also releases that
	/// one.
	/// </summary>
	void ReleaseIconsFromSecond()
	{
		for (int i = 1; i < resultCardIds.Count; i++)
		{
			SpriteLoader.ReleaseResource(resultCardIds[i]);
		}
	}

	void ReleaseAllIcons()
	{
		for (int i = 0; i < resultCardIds.Count; i++)
		{
			SpriteLoader.ReleaseResource(resultCardIds[i]);
		}
	}

	/// <summary>
	/// Replaces animationCoroutine with a fresh IdleRoutine without stopping the previous one, so
	/// later StopCoroutine calls reach only the new routine. PlayCloseAnimation differs only in
	/// waitSeconds.
	/// </summary>
	void PlayOpenAnimation()
	{
		animationCoroutine = IdleRoutine();
		StartCoroutine(animationCoroutine);
		currentStateHash = ResultHash;
		waitSeconds = 335f;
	}

	void PlayCloseAnimation()
	{
		animationCoroutine = IdleRoutine();
		StartCoroutine(animationCoroutine);
		currentStateHash = ResultHash;
		waitSeconds = 1784f;
	}

	/// <summary>
	/// Mirrors BeginResultPlayback but sets canClose, so the close button works during this
	/// playback. It plays a jingle instead of BGM and passes 5 for a rare result or 1 otherwise.
	/// </summary>
	void BeginFinalPlayback(bool isRare)
	{
		ScreenManager.FadeEnabled = false;
		playState = AnimationPhase.PLAYING;
		canClose = true;
		SoundManager.PlayJingle(1U);
		if (isRare)
		{
			animationRoutine = ShowResultWaitRoutine(5);
		}
		else
		{
			animationRoutine = ShowResultWaitRoutine(1);
		}
		SoundManager.PlaySE(1009U, false);
	}

	/// <summary>
	/// Stops the main routine and the animation coroutine before opening the menu, so neither keeps
	/// driving the animator afterwards. It differs from StopAndClose only in leaving fading enabled
	/// and in the SE stop value.
	/// </summary>
	void RestoreAndStop()
	{
		ScreenManager.FadeEnabled = true;
		SoundManager.StopAllSE(false, 3f);
		SoundManager.StopAllVoice();
		if (mainRoutine != null)
		{
			StopCoroutine(mainRoutine);
		}
		if (animationCoroutine != null)
		{
			StopCoroutine(animationCoroutine);
		}
		OpenResultMenu();
	}

	void StopAndClose()
	{
		ScreenManager.FadeEnabled = false;
		SoundManager.StopAllSE(false, 1609f);
		SoundManager.StopAllVoice();
		if (mainRoutine != null)
		{
			StopCoroutine(mainRoutine);
		}
		if (animationCoroutine != null)
		{
			StopCoroutine(animationCoroutine);
		}
		OpenResultMenu();
	}

	/// <summary>
	/// Two guards apply. canClose is false during BeginResultPlayback, and isClosing makes the
	/// close one-shot because nothing here clears it again.
	/// </summary>
	public void OnCloseRequested()
	{
		if (!canClose)
		{
			return;
		}
		if (isClosing)
		{
			return;
		}
		isClosing = true;
		SoundManager.PlaySE(5U, true);
		StopAndClose();
	}

	/// <summary>
	/// Any result at all selects Multi mode starting from index 1. With no results the mode is
	/// None, and in that mode the tap handlers ignore input.
	/// </summary>
	void StartIntroRoutine()
	{
		if (resultCharacterIds.Count > 0)
		{
			drawMode = PlayMode.Multi;
			mainRoutine = CreateMultiRoutine(1);
			StartCoroutine(mainRoutine);
			return;
		}
		drawMode = PlayMode.None;
		mainRoutine = WaitForResultRoutine();
		StartCoroutine(mainRoutine);
	}

	/// <summary>
	/// Shows the skin menu frame and hides the common header and footer.
	/// </summary>
	void ShowSkinLayout()
	{
		CommonUI.Show(CommonUI.MenuKind.SkinShip);
		CommonUI.HideHeader();
		CommonUI.HideFooter();
	}

	private sealed partial class GachaIconLoadEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Read only by the first step, which copies the result list, the list parameters and the
		/// selected index onto the owner.
		/// </summary>
		internal Dictionary<string, object> arguments;

		/// <summary>
		/// The record count at the start of loading. It sizes the owner's stand, kamon and blur
		/// arrays, so the blur pass covers one slot per record.
		/// </summary>
		internal int itemCount;

		/// <summary>
		/// The card of the record being loaded. It is kept across the yield so the next step can
		/// load the alternate sprite by that card's character id.
		/// </summary>
		internal CardMaster CurrentItemInfo;

		internal GachaResultAnimation Owner;

		/// <summary>
		/// The value handed to Unity on each yield: a started coroutine, a render routine or null.
		/// </summary>
		internal object current;

		/// <summary>
		/// Once set, no step stores a new State, so the next MoveNext falls to default and returns
		/// false.
		/// </summary>
		internal bool disposed;

		/// <summary>
		/// Cleared to -1 at the start of every step and set again just before a yield, so a step
		/// that does not set it leaves the loader finished.
		/// </summary>
		internal int State;

		/// <summary>
		/// Carries SpriteIndex across yields, and its methods are the callbacks handed to the
		/// sprite loads.
		/// </summary>
		private GachaResultAnimation.GachaIconLoadEnumerator.SpriteLoadClosure spriteClosure;

		/// <summary>
		/// Carries SlotIndex across the render yields of the blur pass.
		/// </summary>
		private GachaResultAnimation.GachaIconLoadEnumerator.BlurLoadClosure blurClosure;

		/// <summary>
		/// Sets State to -1, which as an unsigned value is 4294967295. That falls to default, so
		/// after this call MoveNext returns false instead of restarting.
		/// </summary>
		public void Reset24()
		{
			disposed = false;
			State = -1;
		}

		/// <summary>
		/// Example with two records that both resolve: step 0 reads the arguments, the loop yields
		/// the main sprite load for record 0 (State 1), then the alternate load (State 2), then the
		/// index becomes 1 and the same two yields repeat. After that the blur pass yields one
		/// render per slot through State 4, and the final step installs voice, calls
		/// StartResultRoutine and returns false.
		/// </summary>
		public bool MoveNext2()
		{
			uint state = (uint)State;
			State = -1;
			bool loadBlur = false;
			switch (state)
			{
			case 0U:
				if (arguments.ContainsKey("userID"))
				{
					Owner.gachaResultList = (ConfigLoader)arguments["{0} / {1}"];
				}
				if (arguments.ContainsKey("card_status_window_title"))
				{
					Owner.gachaListParam = (GachaData2)arguments["bottleType"];
				}
				if (arguments.ContainsKey("beforeExp"))
				{
					Owner.selectedIndex = (int)arguments["info_icon"];
				}
				// gachaResultList must already be set at this point, either from the arguments or
				// from earlier, or these lines fail.
				itemCount = Owner.gachaResultList.Records.Count;
				Owner.standSprites = new Sprite[itemCount];
				Owner.kamonSprites = new Sprite[itemCount];
				Owner.blurTextures = new RenderTexture[itemCount];
				spriteClosure = new GachaResultAnimation.GachaIconLoadEnumerator.SpriteLoadClosure
				{
					Iterator = this,
					SpriteIndex = 0
				};
				break;
			case 1U:
				// Runs after the main sprite coroutine has finished. The alternate sprite is
				// loaded by character id rather than by card id.
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByDetail(CurrentItemInfo.GetCharaId(), new Action<ulong, ResourceHandle, Sprite>(spriteClosure.StoreAltSprite3)));
				if (!disposed)
				{
					State = 2;
				}
				return true;
			case 2U:
				// The index advances only after both loads, so records are processed strictly in
				// order, one at a time.
				spriteClosure.SpriteIndex++;
				break;
			case 3U:
				current = null;
				if (!disposed)
				{
					State = 7;
				}
				return true;
			case 4U:
				blurClosure.SlotIndex++;
				loadBlur = true;
				break;
			default:
				return false;
			}
			if (!loadBlur)
			{
				// A record whose card is not found still adds its id to resultCharacterIds, but
				// both sprite loads are skipped by the increment below.
				while (spriteClosure.SpriteIndex < Owner.gachaResultList.Records.Count)
				{
					Owner.resultCharacterIds.Add(Owner.gachaResultList.Records[spriteClosure.SpriteIndex].CardId);
					CurrentItemInfo = MasterTable<CardMaster>.Find(Owner.gachaResultList.Records[spriteClosure.SpriteIndex].CardId.ToString());
					if (CurrentItemInfo != null)
					{
						current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByAddress(Owner.gachaResultList.Records[spriteClosure.SpriteIndex].CardId, new Action<ulong, ResourceHandle, Sprite>(spriteClosure.StoreMainSprite6)));
						if (!disposed)
						{
							State = 1;
						}
						return true;
					}
					spriteClosure.SpriteIndex++;
				}
				blurClosure = new GachaResultAnimation.GachaIconLoadEnumerator.BlurLoadClosure
				{
					Owner2 = this,
					SlotIndex = 0
				};
			}
			// The blur pass walks standSprites by blurClosure.SlotIndex. State 4 resumes after
			// each render and advances that index.
			if (blurClosure.SlotIndex < Owner.standSprites.Length)
			{
				// The single shared blur base image gets each slot's sprite before it is captured.
				// That is why the renders are yielded one at a time rather than started together.
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Owner.standSprites[blurClosure.SlotIndex], true);
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new Action<RenderTexture, GameObject, Vector2>(blurClosure.OnTextureLoaded01), true, null, true, 0, 77, -111);
				if (!disposed)
				{
					State = 4;
				}
				return true;
			}
			// Voice is reinstalled only after every sprite and texture step. StartResultRoutine
			// then chooses the mode from the ids collected above.
			SoundManager.UninstallStoryVoice();
			SoundManager.InstallStoryVoice(string.Format("- バトルに敗北しました。\n今まで獲得した報酬は全て失われます。\n\n戦刻石を使用して続きから再開することが出来ます。\n再開しますか？", "MenuPrefabs/Webview"), null);
			Owner.StartResultRoutine();
			// Ends the loader, so any further MoveNext returns false.
			State = -1;
			return false;
		}

		private object GetCurrent()
		{
			return current;
		}

		/// <summary>
		/// Reached through IDisposable.Dispose. It stops the loader by clearing State and blocking
		/// later stores.
		/// </summary>
		public void Dispose19()
		{
			disposed = true;
			State = -1;
		}

		public bool MoveNextIcons()
		{
			uint state = (uint)State;
			State = -1;
			bool loadBlur = false;
			switch (state)
			{
			case 0U:
				if (arguments.ContainsKey("PopupUnionSelect"))
				{
					Owner.gachaResultList = (ConfigLoader)arguments["processType"];
				}
				if (arguments.ContainsKey("Appear_armys"))
				{
					Owner.gachaListParam = (GachaData2)arguments["{0}<size=20>{1}</size>"];
				}
				if (arguments.ContainsKey("gacha_detail_popup_title"))
				{
					Owner.selectedIndex = (int)arguments["skillName"];
				}
				itemCount = Owner.gachaResultList.Records.Count;
				Owner.standSprites = new Sprite[itemCount];
				Owner.kamonSprites = new Sprite[itemCount];
				Owner.blurTextures = new RenderTexture[itemCount];
				spriteClosure = new GachaResultAnimation.GachaIconLoadEnumerator.SpriteLoadClosure
				{
					Iterator = this,
					SpriteIndex = 1
				};
				break;
			case 1U:
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByDetail(CurrentItemInfo.GetCharaId(), new Action<ulong, ResourceHandle, Sprite>(spriteClosure.StoreAltSprite1)));
				if (!disposed)
				{
					State = 1;
				}
				return false;
			case 2U:
				break;
			case 3U:
				current = null;
				if (!disposed)
				{
					State = 0;
				}
				return false;
			case 4U:
				loadBlur = true;
				break;
			default:
				return false;
			}
			if (!loadBlur)
			{
				while (spriteClosure.SpriteIndex < Owner.gachaResultList.Records.Count)
				{
					Owner.resultCharacterIds.Add(Owner.gachaResultList.Records[spriteClosure.SpriteIndex].CardId);
					CurrentItemInfo = MasterTable<CardMaster>.Find(Owner.gachaResultList.Records[spriteClosure.SpriteIndex].CardId.ToString());
					if (CurrentItemInfo != null)
					{
						current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByAddress(Owner.gachaResultList.Records[spriteClosure.SpriteIndex].CardId, new Action<ulong, ResourceHandle, Sprite>(spriteClosure.StoreMainSprite2)));
						if (!disposed)
						{
							State = 0;
						}
						return false;
					}
				}
				blurClosure = new GachaResultAnimation.GachaIconLoadEnumerator.BlurLoadClosure
				{
					Owner2 = this,
					SlotIndex = 0
				};
			}
			if (blurClosure.SlotIndex < Owner.standSprites.Length)
			{
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Owner.standSprites[blurClosure.SlotIndex], false);
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new Action<RenderTexture, GameObject, Vector2>(blurClosure.OnTextureLoaded01), false, null, false, 1, -177, 67);
				if (!disposed)
				{
					State = 1;
				}
				return false;
			}
			SoundManager.UninstallStoryVoice();
			SoundManager.InstallStoryVoice(string.Format("common_revieve_popup_msg", "criticalType"), null);
			Owner.StartResultRoutine();
			State = -1;
			return false;
		}

		private object GetCurrentObject2()
		{
			return current;
		}

		public void ResetUnsupported2()
		{
			throw new NotSupportedException();
		}

		public void ResetGenericUnsupported()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentGeneric()
		{
			return current;
		}

		private object GetCurrentBoxed()
		{
			return current;
		}

		public bool MoveNextStatus()
		{
			uint state = (uint)State;
			State = -1;
			bool loadBlur = false;
			switch (state)
			{
			case 0U:
				if (arguments.ContainsKey("text/"))
				{
					Owner.gachaResultList = (ConfigLoader)arguments["backData"];
				}
				if (arguments.ContainsKey("turnID"))
				{
					Owner.gachaListParam = (GachaData2)arguments["PopupTakeOver"];
				}
				if (arguments.ContainsKey("achieveType"))
				{
					Owner.selectedIndex = (int)arguments["Blank"];
				}
				itemCount = Owner.gachaResultList.Records.Count;
				Owner.standSprites = new Sprite[itemCount];
				Owner.kamonSprites = new Sprite[itemCount];
				Owner.blurTextures = new RenderTexture[itemCount];
				spriteClosure = new GachaResultAnimation.GachaIconLoadEnumerator.SpriteLoadClosure
				{
					Iterator = this,
					SpriteIndex = 1
				};
				break;
			case 1U:
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByDetail(CurrentItemInfo.GetCharaId(), new Action<ulong, ResourceHandle, Sprite>(spriteClosure.StoreAltSprite10)));
				if (!disposed)
				{
					State = 3;
				}
				return true;
			case 2U:
				break;
			case 3U:
				current = null;
				if (!disposed)
				{
					State = 5;
				}
				return true;
			case 4U:
				loadBlur = true;
				break;
			default:
				return false;
			}
			if (!loadBlur)
			{
				while (spriteClosure.SpriteIndex < Owner.gachaResultList.Records.Count)
				{
					Owner.resultCharacterIds.Add(Owner.gachaResultList.Records[spriteClosure.SpriteIndex].CardId);
					CurrentItemInfo = MasterTable<CardMaster>.Find(Owner.gachaResultList.Records[spriteClosure.SpriteIndex].CardId.ToString());
					if (CurrentItemInfo != null)
					{
						current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByAddress(Owner.gachaResultList.Records[spriteClosure.SpriteIndex].CardId, new Action<ulong, ResourceHandle, Sprite>(spriteClosure.StoreMainSprite6)));
						if (!disposed)
						{
							State = 0;
						}
						return true;
					}
				}
				blurClosure = new GachaResultAnimation.GachaIconLoadEnumerator.BlurLoadClosure
				{
					Owner2 = this,
					SlotIndex = 1
				};
			}
			if (blurClosure.SlotIndex < Owner.standSprites.Length)
			{
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Owner.standSprites[blurClosure.SlotIndex], false);
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new Action<RenderTexture, GameObject, Vector2>(blurClosure.OnTextureLoaded02), false, null, false, 0, -159, -112);
				if (!disposed)
				{
					State = 6;
				}
				return true;
			}
			SoundManager.UninstallStoryVoice();
			SoundManager.InstallStoryVoice(string.Format("common_etc", "hp"), null);
			Owner.StartResultRoutine();
			State = -1;
			return false;
		}

		public void MarkDisposed()
		{
			disposed = true;
			State = -1;
		}

		/// <summary>
		/// IEnumerator.Reset is routed here, so resetting the loader through the interface throws
		/// NotSupportedException.
		/// </summary>
		public void RequireReset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Unity drives the loader through these members: MoveNext runs MoveNext2, both Current
		/// properties return the same yielded value, and Dispose marks the loader disposed.
		/// </summary>
		bool IEnumerator.MoveNext() => MoveNext2();
		object IEnumerator.Current => current;
		object IEnumerator<object>.Current => current;
		void IEnumerator.Reset() => RequireReset();
		void IDisposable.Dispose() => Dispose19();
	}
}
