/*
 * An Image subclass that returns itself through the Image property and sets or clears its sprite
 * directly, loading nothing itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 読み込んだスプライトを表示する画像. 使い終わったら ReleaseSprite で表示中のスプライトを手放す.
/// </summary>
public class AsyncUIImage : Image
{
	public Image Image
	{
		get { return this; }
	}

	public void SetSprite(Sprite sprite)
	{
		this.sprite = sprite;
	}

	/// <summary>表示中のスプライトを手放す.</summary>
	public void ReleaseSprite()
	{
		// Only the reference is dropped; the sprite is not destroyed here.
		sprite = null;
	}
}
