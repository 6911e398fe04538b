/*
 * A coroutine that loads up to seven background sprites in strict sequence, once the announce data
 * has been read, and makes a blurred render-texture copy of each. It first counts the non-null
 * paths and passes that count to the message board. Then, for each path, it loads the sprite into
 * m_BackImg, copies it onto m_BushoStandBlurBaseImg, and renders that object into m_BackBlurImg.
 * Later steps overwrite earlier ones, so the last completed step decides what is shown, while
 * every resource key a load reports accumulates in m_uKetList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class EventAnnounce : BaseMenu
{
	/// <summary>
	/// Must run through StartCoroutine, because each stage yields until the previous load or render
	/// has finished.
	/// </summary>
	private IEnumerator LoadBackImages()
	{
		// This is shared by all seven load callbacks. It is only assigned inside a callback, so if
		// a load never invokes its callback, the following SetSprite reuses the previous step's
		// sprite, or null on the first step.
		Sprite loadedSprite = null;
		// This blocks until m_IsReadFin is set, since every path below is read from
		// m_DataAnnounce.
		if (!this.m_IsReadFin)
		{
			yield return new WaitUntil(() => this.m_IsReadFin);
		}
		// KIOPGBBGLHL is checked three times, so a non-null value there adds 3. For example, if
		// only HMKHJGDIFNI and KIOPGBBGLHL are set, num is 1 + 1 + 1 + 1 = 4, and if all four
		// paths are set it is 7.
		int num = 0;
		if (this.m_DataAnnounce.HMKHJGDIFNI() != null)
		{
			num++;
		}
		if (this.m_DataAnnounce.KIOPGBBGLHL() != null)
		{
			num++;
		}
		if (this.m_DataAnnounce.HNIHDJIEMJI != null)
		{
			num++;
		}
		if (this.m_DataAnnounce.KIOPGBBGLHL() != null)
		{
			num++;
		}
		if (this.m_DataAnnounce.KGCNAOJLPLN() != null)
		{
			num++;
		}
		if (this.m_DataAnnounce.KIOPGBBGLHL() != null)
		{
			num++;
		}
		if (this.m_DataAnnounce.ECPJCOJNFAN() != null)
		{
			num++;
		}
		// The count is set before any loading starts. It uses the same path order as the load
		// steps below.
		this.m_MessageBoard.SetImageNum(num);
		// num is reset and recounted step by step alongside the loads, mirroring the first count.
		num = 0;
		if (this.m_DataAnnounce.HMKHJGDIFNI() != null)
		{
			num++;
		}
		// LoadSpriteByPath is called whether or not the path is null. The callback updates the
		// visible background, records the sprite for the blur copy, and keeps the key in
		// m_uKetList.
		IEnumerator coroutine = SpriteLoader.LoadSpriteByPath(this.m_DataAnnounce.HMKHJGDIFNI(), delegate(ulong key, ResourceHandle handle, Sprite sprite)
		{
			this.m_BackImg.sprite = sprite;
			loadedSprite = sprite;
			this.m_uKetList.Add(key);
		});
		// Waiting here guarantees that loadedSprite holds this step's result before it is copied.
		yield return base.StartCoroutine(coroutine);
		// The blur base image takes the just-loaded sprite. The bool argument differs between
		// steps.
		ImageExtensions.SetSprite(this.m_BushoStandBlurBaseImg, loadedSprite, false);
		// The render of the blur base object is assigned to m_BackBlurImg. Each step passes its
		// own flags, index and size, with the size derived from RENDER_TEXTURE_DEF_SIZE_X and
		// RENDER_TEXTURE_DEF_SIZE_Y divided by per-step divisors.
		yield return RenderTextureCreate.CreateRenderTextureCoroutine(this.m_BushoStandBlurBaseImg.gameObject, delegate(RenderTexture texture, GameObject target, Vector2 size)
		{
			this.m_BackBlurImg.texture = texture;
		}, false, null, false, 0, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 2, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 7);
		if (this.m_DataAnnounce.KIOPGBBGLHL() != null)
		{
			num++;
		}
		// This step repeats the first step's load, copy and render sequence with the second path.
		// The remaining steps follow the same pattern.
		coroutine = SpriteLoader.LoadSpriteByPath(this.m_DataAnnounce.KIOPGBBGLHL(), delegate(ulong key, ResourceHandle handle, Sprite sprite)
		{
			this.m_BackImg.sprite = sprite;
			loadedSprite = sprite;
			this.m_uKetList.Add(key);
		});
		yield return base.StartCoroutine(coroutine);
		ImageExtensions.SetSprite(this.m_BushoStandBlurBaseImg, loadedSprite, true);
		yield return RenderTextureCreate.CreateRenderTextureCoroutine(this.m_BushoStandBlurBaseImg.gameObject, delegate(RenderTexture texture, GameObject target, Vector2 size)
		{
			this.m_BackBlurImg.texture = texture;
		}, false, null, true, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 3, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 7);
		if (this.m_DataAnnounce.HNIHDJIEMJI != null)
		{
			num++;
		}
		coroutine = SpriteLoader.LoadSpriteByPath(this.m_DataAnnounce.HNIHDJIEMJI, delegate(ulong key, ResourceHandle handle, Sprite sprite)
		{
			this.m_BackImg.sprite = sprite;
			loadedSprite = sprite;
			this.m_uKetList.Add(key);
		});
		yield return base.StartCoroutine(coroutine);
		ImageExtensions.SetSprite(this.m_BushoStandBlurBaseImg, loadedSprite, false);
		yield return RenderTextureCreate.CreateRenderTextureCoroutine(this.m_BushoStandBlurBaseImg.gameObject, delegate(RenderTexture texture, GameObject target, Vector2 size)
		{
			this.m_BackBlurImg.texture = texture;
		}, true, null, false, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 8, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 6);
		if (this.m_DataAnnounce.KIOPGBBGLHL() != null)
		{
			num++;
		}
		coroutine = SpriteLoader.LoadSpriteByPath(this.m_DataAnnounce.KIOPGBBGLHL(), delegate(ulong key, ResourceHandle handle, Sprite sprite)
		{
			this.m_BackImg.sprite = sprite;
			loadedSprite = sprite;
			this.m_uKetList.Add(key);
		});
		yield return base.StartCoroutine(coroutine);
		ImageExtensions.SetSprite(this.m_BushoStandBlurBaseImg, loadedSprite, true);
		yield return RenderTextureCreate.CreateRenderTextureCoroutine(this.m_BushoStandBlurBaseImg.gameObject, delegate(RenderTexture texture, GameObject target, Vector2 size)
		{
			this.m_BackBlurImg.texture = texture;
		}, true, null, true, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 2);
		if (this.m_DataAnnounce.KGCNAOJLPLN() != null)
		{
			num++;
		}
		coroutine = SpriteLoader.LoadSpriteByPath(this.m_DataAnnounce.KGCNAOJLPLN(), delegate(ulong key, ResourceHandle handle, Sprite sprite)
		{
			this.m_BackImg.sprite = sprite;
			loadedSprite = sprite;
			this.m_uKetList.Add(key);
		});
		yield return base.StartCoroutine(coroutine);
		ImageExtensions.SetSprite(this.m_BushoStandBlurBaseImg, loadedSprite, true);
		yield return RenderTextureCreate.CreateRenderTextureCoroutine(this.m_BushoStandBlurBaseImg.gameObject, delegate(RenderTexture texture, GameObject target, Vector2 size)
		{
			this.m_BackBlurImg.texture = texture;
		}, false, null, false, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 7, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 4);
		if (this.m_DataAnnounce.KIOPGBBGLHL() != null)
		{
			num++;
		}
		coroutine = SpriteLoader.LoadSpriteByPath(this.m_DataAnnounce.KIOPGBBGLHL(), delegate(ulong key, ResourceHandle handle, Sprite sprite)
		{
			this.m_BackImg.sprite = sprite;
			loadedSprite = sprite;
			this.m_uKetList.Add(key);
		});
		yield return base.StartCoroutine(coroutine);
		ImageExtensions.SetSprite(this.m_BushoStandBlurBaseImg, loadedSprite, true);
		yield return RenderTextureCreate.CreateRenderTextureCoroutine(this.m_BushoStandBlurBaseImg.gameObject, delegate(RenderTexture texture, GameObject target, Vector2 size)
		{
			this.m_BackBlurImg.texture = texture;
		}, false, null, false, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 4, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 1);
		if (this.m_DataAnnounce.ECPJCOJNFAN() != null)
		{
			num++;
		}
		// This is the final step, so the sprite it loads is the one left in m_BackImg.
		coroutine = SpriteLoader.LoadSpriteByPath(this.m_DataAnnounce.ECPJCOJNFAN(), delegate(ulong key, ResourceHandle handle, Sprite sprite)
		{
			this.m_BackImg.sprite = sprite;
			loadedSprite = sprite;
			this.m_uKetList.Add(key);
		});
		yield return base.StartCoroutine(coroutine);
		ImageExtensions.SetSprite(this.m_BushoStandBlurBaseImg, loadedSprite, true);
		// This last render leaves its texture in m_BackBlurImg.
		yield return RenderTextureCreate.CreateRenderTextureCoroutine(this.m_BushoStandBlurBaseImg.gameObject, delegate(RenderTexture texture, GameObject target, Vector2 size)
		{
			this.m_BackBlurImg.texture = texture;
		}, true, null, false, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 6, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 8);
		// The coroutine ends after the seventh render.
		yield break;
	}
}
