/*
 * Scrolls the texture on a UI Image's material by shifting its UV offset every frame, with tiling
 * set so the texture repeats at its own pixel size across the rect. Start sets up tiling and
 * starts scrolling, OnEnable restarts it, and OnDisable or OnDestroy stops it and resets the
 * offset.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[RequireComponent (typeof(Image))]
public class UIUVTilingScroll : MonoBehaviour
{

	private Material material;

	private Vector2 uvOffset;

	private Coroutine scrollCoroutine;

	private bool isScrolling;

	private Vector2 uvTiling;

	[Header ("--スクロール量 X")]
	[SerializeField]
	private float scrollSpeedX = -0.1f;

	[Header ("--スクロール量 Y")]
	[SerializeField]
	private float scrollSpeedY = -0.1f;

	private void	Start()
	{
		Image	image	=	GetComponent<Image>()	;
		if	(image	==	null)
		{
			return	;
		}
		material	=	image.material	;
		if	(material	==	null)
		{
			return	;
		}
		isScrolling	=	false	;
		Texture	texture	=	material.GetTexture ("_MainTex")	;
		Vector2	size	=	GetComponent<RectTransform>().sizeDelta	;
		// Tiling is rect size divided by texture size; for example, a 512x256 rect with a 128x128
		// texture gives (4, 2) repeats.
		uvTiling	=	new	Vector2	(
										size.x	/	texture.width,
										size.y	/	texture.height
											)	;
		uvOffset	=	new	Vector2()	;
		StartScroll()	;
	}
	private void	OnEnable()
	{
		StartScroll()	;
	}
	private void	OnDisable()
	{
		StopScroll()	;
	}
	private void	OnDestroy()
	{
		StopScroll()	;
	}
	private void	StartScroll()
	{
		// The material stays null until Start runs, so the first OnEnable does nothing and Start
		// begins the scroll. The isScrolling flag stops a second coroutine from starting.
		if (material	==	null	||	isScrolling)
		{
			return	;
		}
		isScrolling	=	true	;
		scrollCoroutine	=	StartCoroutine (ScrollRoutine ())	;
	}
	private void	StopScroll()
	{
		isScrolling	=	false	;
		if (material	==	null)
		{
			return	;
		}
		if (scrollCoroutine	!=	null)
		{
			StopCoroutine (scrollCoroutine)	;
		}
		ResetUV()	;
	}
	private void	ResetUV()
	{
		material.SetTextureScale ("_MainTex"	,	uvTiling)	;
		material.SetTextureOffset ("_MainTex"	,	Vector2.zero)	;
	}
	private	IEnumerator	ScrollRoutine()
	{
		ResetUV()	;
		while	(isScrolling)
		{
			// Repeat wraps the offset into [0, 1). For example, at time 12 with speed -0.1, the
			// value -1.2 wraps to 0.8.
			float	offsetX	=	Mathf.Repeat (Time.time	*	scrollSpeedX	,	1f)	;
			float	offsetY	=	Mathf.Repeat (Time.time	*	scrollSpeedY	,	1f)	;
			uvOffset.Set (offsetX	,	offsetY)	;
			material.SetTextureOffset ("_MainTex"	,	uvOffset)	;
			yield	return	null	;
		}
	}
}
