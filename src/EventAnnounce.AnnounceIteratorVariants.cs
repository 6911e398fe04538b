/*
 * Runs the background setup for an event announcement as a resumable iterator. Each step method
 * resumes from the shared state field. Step 0 starts a coroutine on Owner that loads the sprite
 * named by Owner.m_DataAnnounce.BgImageName. Step 1 puts that sprite on
 * Owner.m_BushoStandBlurBaseImg and yields a render-texture coroutine built from the image, step 2
 * yields null, and step 3 ends. MoveNext and the LoadAnnounceAnd variants share state, current,
 * IsStopped, Result and Owner, and differ in the load callback, the render flags and size
 * divisors, and the state each step moves to. Dispose and the DisposeState methods set IsStopped
 * so that later steps stop advancing state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class EventAnnounce : BaseMenu
{
	private sealed partial class AnnounceIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		/// <summary>
		/// Steps here move state from 0 to 0, from 1 to 7 and from 2 to 0. A call after step 0
		/// therefore runs step 0 again with a fresh Result. A call after step 1 finds state 7,
		/// which no case handles, so it returns false.
		/// </summary>
		public bool LoadAnnounceAndBlur()
		{
			// Casting to uint sends every negative state to a value no case matches. For example,
			// -1 becomes 4294967295, so a finished or stopped iterator falls through to return
			// false.
			uint resumeState = (uint)state;
			// State is cleared before the step runs, so if the step throws, state stays -1 and
			// every later call returns false instead of repeating the failed step.
			state = -1;
			switch (resumeState)
			{
			case 0U:
			{
				// Each pass through step 0 builds a new callback scope with LoadedSprite reset, so
				// step 1 reads only from this scope. Parent links the scope back to this iterator.
				Result = new EventAnnounce.AnnounceIterator.ImageCallbackScope();
				Result.Parent = this;
				Result.LoadedSprite = null;
				// StartCoroutine runs the load on Owner and returns a Coroutine. Yielding it makes
				// a Unity coroutine that runs this iterator wait until the load finishes. The
				// callback is bound to Result, so it acts on this step's scope.
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByPath(Owner.m_DataAnnounce.BgImageName, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Result.ApplyBackSprite09)));
				// Dispose sets IsStopped. While it is true, state stays -1, so this step still
				// yields but the next call returns false.
				if (!IsStopped)
				{
					state = 0;
				}
				return true;
			}
			case 1U:
				// Step 0 reset Result.LoadedSprite to null, so the image gets null unless
				// something assigned that field after the load started.
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Result.LoadedSprite, false);
				// The render is made from the image's game object, with sizes taken from the
				// defaults. Here X is divided by 1, which keeps the default, and Y is divided by
				// 6. ApplyBackBlur08 is the callback, taking a RenderTexture, a GameObject and a
				// Vector2.
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new System.Action<UnityEngine.RenderTexture, UnityEngine.GameObject, UnityEngine.Vector2>(Result.ApplyBackBlur08), false, null, false, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 6);
				if (!IsStopped)
				{
					state = 7;
				}
				return true;
			case 2U:
				// Yielding null makes a Unity coroutine wait one frame before the next step.
				current = null;
				if (!IsStopped)
				{
					state = 0;
				}
				return true;
			case 3U:
				// State is already -1 from the top of the method, so this step only ends the
				// iteration by falling through to return false.
				state = -1;
				break;
			}
			// This line is reached from step 3 and from any state with no case, such as -1 or 7.
			return false;
		}
		/// <summary>
		/// The generic Current returns whatever the most recent step stored. After the iteration
		/// ends, it still holds that value.
		/// </summary>
		object System.Collections.Generic.IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				return current;
			}
		}
		/// <summary>
		/// ThrowNotSupportedA throws unconditionally, as Reset does, and changes no state.
		/// </summary>
		public void ThrowNotSupportedA()
		{
			throw new System.NotSupportedException();
		}
		/// <summary>
		/// This accessor returns the same current field as the Current property, so the two always
		/// agree.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueA()
		{
			return current;
		}
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Dispose()
		{
			// After this, every step call returns false because -1 matches no case. IsStopped also
			// stops a step from storing a next state if state is later set back to a case value.
			IsStopped = true;
			state = -1;
		}
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Reset()
		{
			// The iterator cannot be rewound, because calling Reset always throws.
			throw new System.NotSupportedException();
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueB()
		{
			return current;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueC()
		{
			return current;
		}
		/// <summary>
		/// This has the same step layout as MoveNext. It uses BgImageName as the path and passes
		/// true to SetSprite.
		/// </summary>
		public bool LoadAnnounceAndBlurUnblurred()
		{
			// State moves from 0 to 0, from 1 to 5 and from 2 to 1. Step 1 passes true to
			// SetSprite and divides X by 7 for the render. No case handles 5, so the call after
			// step 1 returns false.
			uint resumeState = (uint)state;
			state = -1;
			switch (resumeState)
			{
			case 0U:
			{
				Result = new EventAnnounce.AnnounceIterator.ImageCallbackScope();
				Result.Parent = this;
				Result.LoadedSprite = null;
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByPath(Owner.m_DataAnnounce.BgImageName, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Result.ApplyBackSprite13)));
				if (!IsStopped)
				{
					state = 0;
				}
				return true;
			}
			case 1U:
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Result.LoadedSprite, true);
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new System.Action<UnityEngine.RenderTexture, UnityEngine.GameObject, UnityEngine.Vector2>(Result.ApplyBackBlur09), true, null, true, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 7, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 1);
				if (!IsStopped)
				{
					state = 5;
				}
				return true;
			case 2U:
				current = null;
				if (!IsStopped)
				{
					state = 1;
				}
				return true;
			case 3U:
				state = -1;
				break;
			}
			return false;
		}
		/// <summary>
		/// Step 0 leaves state at 0, so repeated calls keep restarting the load. When entered at 1,
		/// steps 1 and 2 alternate, because 1 moves to 2 and 2 moves back to 1. Each pass through
		/// step 1 starts another render, and step 3 is never reached.
		/// </summary>
		public bool LoadAnnounceAndRenderSecond()
		{
			uint resumeState = (uint)state;
			state = -1;
			switch (resumeState)
			{
			case 0U:
			{
				Result = new EventAnnounce.AnnounceIterator.ImageCallbackScope();
				Result.Parent = this;
				Result.LoadedSprite = null;
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByPath(Owner.m_DataAnnounce.BgImageName, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Result.ApplyBackSprite08)));
				if (!IsStopped)
				{
					state = 0;
				}
				return true;
			}
			case 1U:
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Result.LoadedSprite, true);
				// The render keeps the default Y size and divides X by 6.
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new System.Action<UnityEngine.RenderTexture, UnityEngine.GameObject, UnityEngine.Vector2>(Result.ApplyBackBlur23), true, null, false, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 6, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 1);
				if (!IsStopped)
				{
					state = 2;
				}
				return true;
			case 2U:
				current = null;
				if (!IsStopped)
				{
					state = 1;
				}
				return true;
			case 3U:
				state = -1;
				break;
			}
			return false;
		}
		/// <summary>
		/// Like the other ThrowNotSupported methods, this one always throws and leaves state and
		/// current as they were.
		/// </summary>
		public void ThrowNotSupportedB()
		{
			throw new System.NotSupportedException();
		}
		public void ThrowNotSupportedC()
		{
			throw new System.NotSupportedException();
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueD()
		{
			return current;
		}
		/// <summary>
		/// Step 1 sets state back to 1, so each later call repeats SetSprite and starts another
		/// render coroutine. Step 2 would move to 5, which no case handles. This render passes 0 in
		/// the integer position.
		/// </summary>
		public bool LoadAnnounceAndRenderThird()
		{
			uint resumeState = (uint)state;
			state = -1;
			switch (resumeState)
			{
			case 0U:
			{
				Result = new EventAnnounce.AnnounceIterator.ImageCallbackScope();
				Result.Parent = this;
				Result.LoadedSprite = null;
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByPath(Owner.m_DataAnnounce.BgImageName, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Result.ApplyBackSprite04)));
				if (!IsStopped)
				{
					state = 0;
				}
				return true;
			}
			case 1U:
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Result.LoadedSprite, true);
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new System.Action<UnityEngine.RenderTexture, UnityEngine.GameObject, UnityEngine.Vector2>(Result.ApplyBackBlur04), false, null, true, 0, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 4, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 1);
				if (!IsStopped)
				{
					state = 1;
				}
				return true;
			case 2U:
				current = null;
				if (!IsStopped)
				{
					state = 5;
				}
				return true;
			case 3U:
				state = -1;
				break;
			}
			return false;
		}
		/// <summary>
		/// This has the same effect as Dispose: it stops the iterator and clears state.
		/// </summary>
		public void DisposeStateA()
		{
			IsStopped = true;
			state = -1;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueE()
		{
			return current;
		}
		public void DisposeStateB()
		{
			IsStopped = true;
			state = -1;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueF()
		{
			return current;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueG()
		{
			return current;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueH()
		{
			return current;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueI()
		{
			return current;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueJ()
		{
			return current;
		}
		/// <summary>
		/// This clears IsStopped but leaves state at -1. Step calls still return false until state
		/// holds a case value, and from then on steps advance state again.
		/// </summary>
		public void ClearDisposedA()
		{
			IsStopped = false;
			state = -1;
		}
		public void ThrowNotSupportedD()
		{
			throw new System.NotSupportedException();
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueK()
		{
			return current;
		}
		public void ClearDisposedB()
		{
			IsStopped = false;
			state = -1;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueL()
		{
			return current;
		}
		public void ThrowNotSupportedE()
		{
			throw new System.NotSupportedException();
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueM()
		{
			return current;
		}
		/// <summary>
		/// Step 0 advances to 1 as MoveNext does, and step 1 advances to 2. Step 2 keeps state at
		/// 2, so after the render the iterator yields null on every call. It ends only when state
		/// is changed, as Dispose does.
		/// </summary>
		public bool LoadAnnounceAndRenderFourth()
		{
			uint resumeState = (uint)state;
			state = -1;
			switch (resumeState)
			{
			case 0U:
			{
				Result = new EventAnnounce.AnnounceIterator.ImageCallbackScope();
				Result.Parent = this;
				Result.LoadedSprite = null;
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByPath(Owner.m_DataAnnounce.BgImageName, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Result.HandleSpriteLoadedF)));
				if (!IsStopped)
				{
					state = 1;
				}
				return true;
			}
			case 1U:
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Result.LoadedSprite, false);
				// The render divides X by 4 and Y by 7 and passes false in both flag positions.
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new System.Action<UnityEngine.RenderTexture, UnityEngine.GameObject, UnityEngine.Vector2>(Result.ApplyBackBlur23), false, null, false, 0, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 4, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 7);
				if (!IsStopped)
				{
					state = 2;
				}
				return true;
			case 2U:
				current = null;
				if (!IsStopped)
				{
					state = 2;
				}
				return true;
			case 3U:
				state = -1;
				break;
			}
			return false;
		}
		/// <summary>
		/// This stops the iterator in the same way as Dispose.
		/// </summary>
		public void DisposeStateC()
		{
			IsStopped = true;
			state = -1;
		}
		/// <summary>
		/// This clears the stop flag without restoring any step, so state stays at -1.
		/// </summary>
		public void ClearDisposedC()
		{
			IsStopped = false;
			state = -1;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueN()
		{
			return current;
		}
		public void ThrowNotSupportedF()
		{
			throw new System.NotSupportedException();
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueO()
		{
			return current;
		}
		/// <summary>
		/// This has the same layout. It loads from BgImageName, and the result arrives through
		/// HandleSpriteLoadedD.
		/// </summary>
		public bool LoadAnnounceAndBlurFifth()
		{
			// State moves from 0 to 1, from 1 to 4 and from 2 to 6. No case handles 4, so the call
			// after the render step returns false, and step 2 is not reached from step 0.
			uint resumeState = (uint)state;
			state = -1;
			switch (resumeState)
			{
			case 0U:
			{
				Result = new EventAnnounce.AnnounceIterator.ImageCallbackScope();
				Result.Parent = this;
				Result.LoadedSprite = null;
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByPath(Owner.m_DataAnnounce.BgImageName, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Result.HandleSpriteLoadedD)));
				if (!IsStopped)
				{
					state = 1;
				}
				return true;
			}
			case 1U:
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Result.LoadedSprite, false);
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new System.Action<UnityEngine.RenderTexture, UnityEngine.GameObject, UnityEngine.Vector2>(Result.ApplyBackBlur14), false, null, true, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 4, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 1);
				if (!IsStopped)
				{
					state = 4;
				}
				return true;
			case 2U:
				current = null;
				if (!IsStopped)
				{
					state = 6;
				}
				return true;
			case 3U:
				state = -1;
				break;
			}
			return false;
		}
		/// <summary>
		/// This is the IEnumerator step that a Unity coroutine calls. Its states run 0, 1, 2, 3 in
		/// order. A full run yields the load coroutine, then the render coroutine, then null, and
		/// returns false on the fourth call.
		/// </summary>
		public bool MoveNext()
		{
			uint resumeState = (uint)state;
			state = -1;
			switch (resumeState)
			{
			case 0U:
			{
				Result = new EventAnnounce.AnnounceIterator.ImageCallbackScope();
				Result.Parent = this;
				Result.LoadedSprite = null;
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByPath(Owner.m_DataAnnounce.BgImageName, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Result.ApplyBackSprite14)));
				if (!IsStopped)
				{
					state = 1;
				}
				return true;
			}
			case 1U:
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Result.LoadedSprite, false);
				// Both dimensions are halved from the defaults, and true is passed in both flag
				// positions.
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new System.Action<UnityEngine.RenderTexture, UnityEngine.GameObject, UnityEngine.Vector2>(Result.ApplyBackBlur01), true, null, true, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 2, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 2);
				if (!IsStopped)
				{
					state = 2;
				}
				return true;
			case 2U:
				current = null;
				if (!IsStopped)
				{
					state = 3;
				}
				return true;
			case 3U:
				state = -1;
				break;
			}
			return false;
		}
		/// <summary>
		/// This has the same layout. It loads from BgImageName and passes true to SetSprite.
		/// </summary>
		public bool LoadAnnounceAndRenderSixth()
		{
			// After step 0, state stays at 1. Every later call sets the sprite again and starts
			// another render, with X divided by 5 and Y by 2. Steps 2 and 3 are not reached from
			// step 0.
			uint resumeState = (uint)state;
			state = -1;
			switch (resumeState)
			{
			case 0U:
			{
				Result = new EventAnnounce.AnnounceIterator.ImageCallbackScope();
				Result.Parent = this;
				Result.LoadedSprite = null;
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByPath(Owner.m_DataAnnounce.BgImageName, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Result.ApplyBackSprite03)));
				if (!IsStopped)
				{
					state = 1;
				}
				return true;
			}
			case 1U:
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Result.LoadedSprite, true);
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new System.Action<UnityEngine.RenderTexture, UnityEngine.GameObject, UnityEngine.Vector2>(Result.ApplyBackBlur09), false, null, true, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 5, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 2);
				if (!IsStopped)
				{
					state = 1;
				}
				return true;
			case 2U:
				current = null;
				if (!IsStopped)
				{
					state = 1;
				}
				return true;
			case 3U:
				state = -1;
				break;
			}
			return false;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueP()
		{
			return current;
		}
		public void ClearDisposedD()
		{
			IsStopped = false;
			state = -1;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueQ()
		{
			return current;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueR()
		{
			return current;
		}
		/// <summary>
		/// This has the same layout. It uses BgImageName as the path, with render divisors of 1 and
		/// 4.
		/// </summary>
		public bool LoadAnnounceAndBlurSeventh()
		{
			// Step 0 keeps state at 0 and step 1 keeps it at 1, so each step repeats on every call
			// from wherever the iterator starts. Step 2 moves to 6, which no case handles.
			uint resumeState = (uint)state;
			state = -1;
			switch (resumeState)
			{
			case 0U:
			{
				Result = new EventAnnounce.AnnounceIterator.ImageCallbackScope();
				Result.Parent = this;
				Result.LoadedSprite = null;
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByPath(Owner.m_DataAnnounce.BgImageName, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Result.ApplyBackSprite08)));
				if (!IsStopped)
				{
					state = 0;
				}
				return true;
			}
			case 1U:
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Result.LoadedSprite, true);
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new System.Action<UnityEngine.RenderTexture, UnityEngine.GameObject, UnityEngine.Vector2>(Result.ApplyBackBlur14), false, null, true, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 4);
				if (!IsStopped)
				{
					state = 1;
				}
				return true;
			case 2U:
				current = null;
				if (!IsStopped)
				{
					state = 6;
				}
				return true;
			case 3U:
				state = -1;
				break;
			}
			return false;
		}
		/// <summary>
		/// Step 1 sends state back to 0, so the next call starts a fresh load with a new Result.
		/// The render takes a quarter of each default size.
		/// </summary>
		public bool LoadAnnounceAndRenderEighth()
		{
			uint resumeState = (uint)state;
			state = -1;
			switch (resumeState)
			{
			case 0U:
			{
				Result = new EventAnnounce.AnnounceIterator.ImageCallbackScope();
				Result.Parent = this;
				Result.LoadedSprite = null;
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByPath(Owner.m_DataAnnounce.BgImageName, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Result.HandleSpriteLoadedF)));
				if (!IsStopped)
				{
					state = 0;
				}
				return true;
			}
			case 1U:
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Result.LoadedSprite, false);
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new System.Action<UnityEngine.RenderTexture, UnityEngine.GameObject, UnityEngine.Vector2>(Result.ApplyBackBlur21), true, null, true, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 4, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 4);
				if (!IsStopped)
				{
					state = 0;
				}
				return true;
			case 2U:
				current = null;
				if (!IsStopped)
				{
					state = 6;
				}
				return true;
			case 3U:
				state = -1;
				break;
			}
			return false;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueS()
		{
			return current;
		}
		public void ClearDisposedE()
		{
			IsStopped = false;
			state = -1;
		}
		public void ThrowNotSupportedG()
		{
			throw new System.NotSupportedException();
		}
		/// <summary>
		/// This stops the iterator like Dispose. It can be called at any point, and the next step
		/// call returns false.
		/// </summary>
		public void DisposeStateD()
		{
			IsStopped = true;
			state = -1;
		}
		/// <summary>
		/// Step 1 moves to 7 and step 2 moves to 4. Neither value has a case, so after either step
		/// the next call returns false. Step 0 repeats itself, because it stores 0.
		/// </summary>
		public bool LoadAnnounceAndRenderNinth()
		{
			uint resumeState = (uint)state;
			state = -1;
			switch (resumeState)
			{
			case 0U:
			{
				Result = new EventAnnounce.AnnounceIterator.ImageCallbackScope();
				Result.Parent = this;
				Result.LoadedSprite = null;
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByPath(Owner.m_DataAnnounce.BgImageName, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Result.ApplyBackSprite02)));
				if (!IsStopped)
				{
					state = 0;
				}
				return true;
			}
			case 1U:
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Result.LoadedSprite, true);
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new System.Action<UnityEngine.RenderTexture, UnityEngine.GameObject, UnityEngine.Vector2>(Result.ApplyBackBlur01), false, null, false, 0, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 2, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 2);
				if (!IsStopped)
				{
					state = 7;
				}
				return true;
			case 2U:
				current = null;
				if (!IsStopped)
				{
					state = 4;
				}
				return true;
			case 3U:
				state = -1;
				break;
			}
			return false;
		}
		/// <summary>
		/// This has the same layout. It loads from BgImageName, with render divisors of 3 and 8.
		/// </summary>
		public bool LoadAnnounceAndBlurTenth()
		{
			// This runs steps 0, 1 and 2 in order like MoveNext. Step 2 stores 5 instead of 3, so
			// the fourth call finds no case and returns false without running step 3, which gives
			// the same false result.
			uint resumeState = (uint)state;
			state = -1;
			switch (resumeState)
			{
			case 0U:
			{
				Result = new EventAnnounce.AnnounceIterator.ImageCallbackScope();
				Result.Parent = this;
				Result.LoadedSprite = null;
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByPath(Owner.m_DataAnnounce.BgImageName, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Result.HandleSpriteLoadedF)));
				if (!IsStopped)
				{
					state = 1;
				}
				return true;
			}
			case 1U:
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Result.LoadedSprite, false);
				// The render divides X by 3 and Y by 8, giving a smaller target than any other
				// variant's.
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new System.Action<UnityEngine.RenderTexture, UnityEngine.GameObject, UnityEngine.Vector2>(Result.ApplyBackBlur19), false, null, false, 0, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 3, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 8);
				if (!IsStopped)
				{
					state = 2;
				}
				return true;
			case 2U:
				current = null;
				if (!IsStopped)
				{
					state = 5;
				}
				return true;
			case 3U:
				state = -1;
				break;
			}
			return false;
		}
		/// <summary>
		/// This always throws, like the other ThrowNotSupported methods.
		/// </summary>
		public void ThrowNotSupportedH()
		{
			throw new System.NotSupportedException();
		}
		public void ThrowNotSupportedI()
		{
			throw new System.NotSupportedException();
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueT()
		{
			return current;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueU()
		{
			return current;
		}
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueV()
		{
			return current;
		}
		/// <summary>
		/// This returns the same field as Current and the other accessors.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentValueW()
		{
			return current;
		}
		public bool LoadAnnounceAndRenderEleventh()
		{
			// State moves from 0 to 0, from 1 to 1 and from 2 to 2, so each step repeats on every
			// call and the iterator never reaches step 3 by itself. Step 1 passes true to
			// SetSprite and renders at X divided by 8 and Y divided by 3.
			uint resumeState = (uint)state;
			state = -1;
			switch (resumeState)
			{
			case 0U:
			{
				Result = new EventAnnounce.AnnounceIterator.ImageCallbackScope();
				Result.Parent = this;
				Result.LoadedSprite = null;
				current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByPath(Owner.m_DataAnnounce.BgImageName, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Result.HandleSpriteLoadedD)));
				if (!IsStopped)
				{
					state = 0;
				}
				return true;
			}
			case 1U:
				ImageExtensions.SetSprite(Owner.m_BushoStandBlurBaseImg, Result.LoadedSprite, true);
				current = RenderTextureCreate.CreateRenderTextureCoroutine(Owner.m_BushoStandBlurBaseImg.gameObject, new System.Action<UnityEngine.RenderTexture, UnityEngine.GameObject, UnityEngine.Vector2>(Result.ApplyBackBlur12), false, null, false, 0, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 8, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 3);
				if (!IsStopped)
				{
					state = 1;
				}
				return true;
			case 2U:
				current = null;
				if (!IsStopped)
				{
					state = 2;
				}
				return true;
			case 3U:
				state = -1;
				break;
			}
			return false;
		}
	}
}
