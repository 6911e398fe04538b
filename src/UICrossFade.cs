/*
 * Cross-fades a UI Image to a new sprite by copying its current sprite and color onto a child
 * Image stretched over it. That child then fades out while the main image's alpha rises from zero
 * to the target. The child is created on first use and reused afterwards. Each call restarts two
 * tween coroutines, one per image.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[RequireComponent(typeof(Image))]
public class UICrossFade : MonoBehaviour {
	private Coroutine fadeAlphaCoroutine;
	private Coroutine fadeColorCoroutine;
	private Image _image;
	public Image MainImage {
		get {
			return _image ?? (_image = GetComponent<Image>());
		}
	}

	private Image _tempImage;
	private Image SubImage {
		get {
			if (_tempImage == null) {
				// Anchors spanning 0 to 1 with zero sizeDelta make the child exactly cover the
				// parent.
				var _rt = new GameObject("SubImage").AddComponent<RectTransform>();
				_tempImage = _rt.gameObject.AddComponent<Image>();
				_rt.SetParent(transform);
				_rt.pivot = MainImage.rectTransform.pivot;
				_rt.localScale = Vector3.one;
				_rt.anchorMin = Vector2.zero;
				_rt.anchorMax = Vector2.one;
				_rt.anchoredPosition = Vector2.zero;
				_rt.sizeDelta = Vector2.zero;
				_tempImage.preserveAspect = true;
			}
			return _tempImage;
		}
	}

	public void CrossFade(Sprite nextSprite, float duration, Action onComplete = null) {
		CrossFade(nextSprite, duration, MainImage.color, onComplete);
	}

	public void CrossFade(Sprite nextSprite, float duration, Color nextSpriteColor, Action onComplete = null) {
		// An unchanged sprite returns at once, so the color is not applied and onComplete never
		// runs.
		if (MainImage.sprite == nextSprite) {
			return;
		}
		SubImage.sprite = MainImage.sprite;
		SubImage.color = MainImage.color;
		MainImage.sprite = nextSprite;
		MainImage.color = nextSpriteColor;
		if (fadeAlphaCoroutine != null) {
			StopCoroutine(fadeAlphaCoroutine);
		}
		// With a base alpha of 0.8, progress 0.5 gives 0.4.
		var baseAlpha = SubImage.color.a;
		this.fadeAlphaCoroutine = StartCoroutine(TweenCoroutines.Tween(duration, progress => {
			CollectionUtil.SetAlpha(SubImage, Mathf.Lerp(baseAlpha, 0f, progress));
		}));
		if (fadeColorCoroutine != null) {
			StopCoroutine(fadeColorCoroutine);
		}
		var nextColorAlpha = nextSpriteColor.a;
		// Only this tween receives onComplete.
		this.fadeColorCoroutine = StartCoroutine(TweenCoroutines.Tween(duration, progress => {
			CollectionUtil.SetAlpha(MainImage, Mathf.Lerp(0f, nextColorAlpha, progress));
		}, onComplete));
	}
}
