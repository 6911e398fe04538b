/*
 * Loads the images for each card in the owner's event announcement, one card at a time: the card
 * art, then a name sprite if a CardMaster record is found, then a render texture made from the
 * art. Calls to MoveNext21 switch on State, and LoadNextCard and CreateBlurTexture start the next
 * step, record the state to resume at, and hand the running routine out through Current so that a
 * coroutine runner waits on it. Results arrive through CallbackCapture methods, which write into
 * Owner's m_CardList, m_CardNameList and m_BushoBlurRenderTextures and record sprite keys in
 * m_uKetList. The steps for a card must run in this order, because the render step reads the art
 * slot that the first step fills.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public partial class EventAnnounce : BaseMenu
{

	private sealed partial class CardLoadEnumerator : IEnumerator, IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		/// <summary>
		/// Menu whose lists receive the results and whose StartCoroutine runs the loads; it must be
		/// set before the first MoveNext, because state 0 reads Owner.m_DataAnnounce.
		/// </summary>
		internal EventAnnounce Owner;
		/// <summary>
		/// Resume point for MoveNext21: 0 starts, 1 to 4 continue a card, and -1 means running or
		/// finished.
		/// </summary>
		internal int State;
		internal bool DisposeRequested;
		/// <summary>
		/// Value handed out as Current: a started Coroutine, the render-texture routine, or null
		/// for a plain one-step pause.
		/// </summary>
		internal object CurrentCoroutine;
		internal CardInfo2 CurrentEntry;
		/// <summary>
		/// Master record for the current card; when it is null, the name sprite step is skipped.
		/// </summary>
		internal CardMaster CachedEntry;
		private LoopState LoopScope;
		/// <summary>
		/// Recreated for every card, so each card's callbacks carry that card's own CardIndex.
		/// </summary>
		private CallbackCapture CallbackScope;
		/// <summary>
		/// MoveNext21 returns true when it has finished, so the result is inverted to fit the
		/// IEnumerator contract.
		/// </summary>
		bool IEnumerator.MoveNext() { return !MoveNext21(); }
		void IEnumerator.Reset() { Reset2(); }
		/// <summary>
		/// Only raises the flag; the step already in progress still yields, and the steps then stop
		/// storing a next state, so the following MoveNext ends the enumeration.
		/// </summary>
		void IDisposable.Dispose() { DisposeRequested = true; }
		object IEnumerator.Current { get { return CurrentCoroutine; } }
		object IEnumerator<object>.Current { get { return CurrentCoroutine; } }

		/// <summary>
		/// One instance per run, shared by the enumerator and every CallbackCapture, so
		/// IndexHolder.Index always reads the loop's current value rather than the value at the
		/// time the capture was created.
		/// </summary>
		private sealed class LoopState
		{
			internal int Index;

			internal EventAnnounce.CardLoadEnumerator Parent;

			public LoopState()
			{
			}
		}

		private sealed partial class CallbackCapture
		{
			/// <summary>
			/// Copy of the loop index taken when the capture is created; unlike IndexHolder.Index,
			/// it does not change when the loop advances.
			/// </summary>
			internal int CardIndex;

			/// <summary>
			/// GameObject passed to the most recent render-texture callback; CreateBlurTexture
			/// clears it before each render.
			/// </summary>
			internal GameObject BlurObject;

			internal EventAnnounce.CardLoadEnumerator Parent;

			internal EventAnnounce.CardLoadEnumerator.LoopState IndexHolder;

			public CallbackCapture()
			{
			}

			/// <summary>
			/// Name sprite callbacks put the sprite in m_CardNameList at the live shared index and
			/// append its key to m_uKetList.
			/// </summary>
			internal void OnCardNameSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			/// <summary>
			/// Render-texture callbacks store the texture in m_BushoBlurRenderTextures at the live
			/// shared index and keep the GameObject they are given.
			/// </summary>
			internal void OnBlurTextureCreated(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnBlurTextureReady(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			/// <summary>
			/// Card art callbacks write to m_CardList at the fixed CardIndex and append the key, so
			/// a late callback still fills the slot of its own card.
			/// </summary>
			internal void OnCardSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}
			
			/// <summary>
			/// The card art callback that LoadNextCard passes to LoadSpriteByAddress.
			/// </summary>
			internal void OnCardSpriteReady(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnBlurTextureRendered(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnBlurTextureCaptured(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnCardNameSpriteFetched(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardNameSpriteReady(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnBlurTextureProduced(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnCardSpriteFetched(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnBlurTextureGenerated(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnCardSpriteResolved(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardSpriteDelivered(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardSpriteApplied(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardNameSpriteDelivered(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnBlurTextureDelivered(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			/// <summary>
			/// Same card art write as OnCardSpriteReady, which keys the slot by CardIndex.
			/// </summary>
			internal void OnCardSpriteAssigned(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnBlurTextureApplied(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnCardSpriteStored(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnBlurTextureAssigned(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnCardSpriteSet(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardNameSpriteStored(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardNameSpriteSet(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardNameSpriteUpdated(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnBlurTextureUpdated(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			/// <summary>
			/// The callback that CreateBlurTexture passes for the render texture of the current
			/// card.
			/// </summary>
			internal void OnBlurTextureCompleted(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnCardSpriteCompleted(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardSpriteArrived(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardNameSpriteCompleted(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardNameSpriteArrived(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardSpriteReceived(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnBlurTextureReceived(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnCardNameSpriteReceived(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnBlurTextureBound(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			/// <summary>
			/// The name sprite callback that state 1 passes to LoadSpriteByDetail.
			/// </summary>
			internal void OnCardNameSpriteBound(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnBlurTextureCached(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnCardNameSpriteCached(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardNameSpriteCommitted(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardNameSpriteHandled(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnBlurTextureCommitted(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			/// <summary>
			/// Same card art write as the other card sprite callbacks.
			/// </summary>
			internal void OnCardSpriteCommitted(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnBlurTextureHandled(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnBlurTextureFinished(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnBlurTextureProvided(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnBlurTextureBaked(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnCardSpriteHandled(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardNameSpriteFinished(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardSpriteFinished(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnCardNameSpriteProvided(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			/// <summary>
			/// Same name sprite write as OnCardNameSpriteBound, which reads the shared index when
			/// it runs.
			/// </summary>
			internal void OnCardNameSpriteDelivered2(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnBlurTextureOutput(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnCardNameSpriteOutput(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnBlurTextureStored(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnBlurTextureSet(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			internal void OnCardNameSpriteBaked(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardNameList[this.IndexHolder.Index] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}

			internal void OnBlurTextureUpdated2(RenderTexture renderTexture, GameObject blurObject, Vector2 size)
			{
				this.Parent.Owner.m_BushoBlurRenderTextures[this.IndexHolder.Index] = renderTexture;
				this.BlurObject = blurObject;
			}

			/// <summary>
			/// Card art write keyed by CardIndex, like the other card sprite callbacks.
			/// </summary>
			internal void OnCardSpriteUpdated(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Parent.Owner.m_CardList[this.CardIndex] = sprite;
				this.Parent.Owner.m_uKetList.Add(key);
			}
		}

		/// <summary>
		/// Runs one step per call and returns true only when the enumeration has finished; a false
		/// return means CurrentCoroutine has been yielded. For 2 cards the states go
		/// 0,1,2,3,4,1,2,3,4, and the final state 4 step returns true.
		/// </summary>
		public bool MoveNext21()
		{
			// The cast makes -1 a very large unsigned value, so a finished or disposed enumerator
			// falls to the default case.
			uint state = (uint)this.State;
			// State stays at -1 unless a step stores a new one, so an exception or a dispose
			// request leaves the enumerator finished.
			this.State = -1;
			switch (state)
			{
			case 0u:
				this.LoopScope = new EventAnnounce.CardLoadEnumerator.LoopState();
				this.LoopScope.Parent = this;
				// The loop starts at index 0, so every announced card gets its art, name
				// image and blur texture loaded here.
				this.LoopScope.Index = 0;
				return this.LoadNextCard();
			// Resumes after the card art routine; when the enumerator runs as a Unity coroutine,
			// the yielded Coroutine has completed by this point.
			case 1u:
				// The master table is keyed by the card id in string form.
				this.CachedEntry = MasterTable<CardMaster>.FindById(this.CurrentEntry.CardId.ToString());
				if (this.CachedEntry != null)
				{
					// Started on Owner so that the load runs on the menu's MonoBehaviour; the
					// callback fills the name slot for this card.
					this.CurrentCoroutine = this.Owner.StartCoroutine(SpriteLoader.LoadSpriteByDetail(this.CachedEntry.CharaId, new Action<ulong, ResourceHandle, Sprite>(this.CallbackScope.OnCardNameSpriteBound)));
					if (!this.DisposeRequested)
					{
						this.State = 2;
					}
					// False here means "yield CurrentCoroutine" and not "finished".
					return false;
				}
				return this.CreateBlurTexture();
			// Reached only after the name sprite routine was yielded; both paths out of state 1 go
			// on to the render step.
			case 2u:
				return this.CreateBlurTexture();
			// Clears the finished coroutine and parks the enumerator in state 4, so the next
			// resume moves on to the next card.
			case 3u:
				this.CurrentCoroutine = null;
				if (!this.DisposeRequested)
				{
					this.State = 4;
				}
				return false;
			// Advances the shared index; the callbacks already created for the previous card read
			// this new value through IndexHolder.
			case 4u:
				this.LoopScope.Index++;
				return this.LoadNextCard();
			// Covers -1 and any unknown state, reporting the end.
			default:
				return true;
			}
		}

		/// <summary>
		/// Loads the card art for LoopScope.Index, or ends the loop once the index reaches the
		/// announce list count. For example, with 3 announced cards this loads indices 0, 1 and 2,
		/// and the fourth call returns true.
		/// </summary>
		private bool LoadNextCard()
		{
			// The count is read on every pass, so the loop stops at the list's length at that
			// moment; an empty list finishes at once.
			if (this.LoopScope.Index < this.Owner.m_DataAnnounce.CardList.Count)
			{
				// A fresh capture for each card, bound to the shared LoopState and given a fixed
				// copy of the index.
				this.CallbackScope = new EventAnnounce.CardLoadEnumerator.CallbackCapture();
				this.CallbackScope.Parent = this;
				this.CallbackScope.IndexHolder = this.LoopScope;
				this.CallbackScope.CardIndex = this.LoopScope.Index;
				this.CurrentEntry = this.Owner.m_DataAnnounce.CardList[this.LoopScope.Index];
				// Card art is loaded by the entry's CardId; state 1 runs once this routine has
				// been yielded.
				this.CurrentCoroutine = this.Owner.StartCoroutine(SpriteLoader.LoadSpriteByAddress(this.CurrentEntry.CardId, new Action<ulong, ResourceHandle, Sprite>(this.CallbackScope.OnCardSpriteReady)));
				if (!this.DisposeRequested)
				{
					this.State = 1;
				}
				return false;
			}
			// End of the loop: the state stays terminal, and the true return maps to MoveNext
			// returning false.
			this.State = -1;
			return true;
		}

		/// <summary>
		/// Places the current card's art in m_BushoStandBlurBaseImg, then yields a routine that
		/// renders that image's GameObject to a texture.
		/// </summary>
		private bool CreateBlurTexture()
		{
			// Cleared so that BlurObject afterwards holds only what this card's render callback
			// supplies.
			this.CallbackScope.BlurObject = null;
			// Reads the slot that the card art callback filled; if that callback never ran, the
			// image gets whatever the slot already held.
			ImageExtensions.SetSprite(this.Owner.m_BushoStandBlurBaseImg, this.Owner.m_CardList[this.LoopScope.Index], true);
			// The routine is assigned directly, not passed through StartCoroutine, so the caller
			// runs it when it is yielded. The size is the full default width and half the default
			// height; a default of 400 by 600, for example, would give 400 by 300.
			this.CurrentCoroutine = RenderTextureCreate.CreateRenderTextureCoroutine(this.Owner.m_BushoStandBlurBaseImg.gameObject, new Action<RenderTexture, GameObject, Vector2>(this.CallbackScope.OnBlurTextureCompleted), true, null, false, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 2);
			if (!this.DisposeRequested)
			{
				// State 3 in MoveNext21 clears the finished blur coroutine on the next resume.
				this.State = 3;
			}
			return false;
		}

		/// <summary>
		/// Clears the dispose flag but leaves State at -1, so after a reset the next MoveNext
		/// reports the end and does not restart from state 0.
		/// </summary>
		public void Reset2()
		{
			this.DisposeRequested = false;
			this.State = -1;
		}
	}
}
