/*
 * Fills the result screen's busho display for one index, taking a stand sprite, blur texture,
 * name-slot sprite and crest id from four arrays that share that index. SetBushoStandImages also
 * sets the mask and all three blur images, while SetBushoImages sets only the main stand, the
 * second blur, the name slot and the crests.
 */
using System.Collections;

/// <summary>
/// ガチャ結果アニメーションクラス
/// </summary>
public partial class GachaResultAnimation : BaseMenu
{
	#region メソッド

	/// <summary>
	/// 武将立ち絵・ぼかし・名前・家紋設定
	/// </summary>
	/// <param name="p_index">表示INDEX</param>
	/// <returns>コルーチン</returns>
	private IEnumerator SetBushoStandImages(int p_index)
	{
		// p_index must be in range for standSprites, blurTextures, kamonSprites and kamonIds, and
		// the mask gets the same sprite as the visible stand.
		ImageExtensions.SetSprite(this.m_BushoStandMaskImg, this.standSprites[p_index], false);
		ImageExtensions.SetSprite(this.m_BushoStandImge, this.standSprites[p_index], false);
		this.m_BushoStandBlurRawImg1.texture = this.blurTextures[p_index];
		this.m_BushoStandBlurRawImg2.texture = this.blurTextures[p_index];
		this.m_BushoStandBlurRawImg3.texture = this.blurTextures[p_index];
		ImageExtensions.SetSprite(this.m_BushoNameImg, this.kamonSprites[p_index], false);
		// The crest sprite name is kamonIds[p_index] formatted with ZeroSuffix and inserted into
		// KamonImageFormat, and the blur crest uses KamonBlurImageFormat with the same id.
		ImageExtensions.SetSprite(this.m_BushoCrestImg, this.m_GachaCrestAtlas.GetSprite(string.Format(KamonImageFormat, this.kamonIds[p_index].ToString(ZeroSuffix))), false);
		ImageExtensions.SetSprite(this.m_BushoCrestBlurImg, this.m_GachaCrestAtlas.GetSprite(string.Format(KamonBlurImageFormat, this.kamonIds[p_index].ToString(ZeroSuffix))), false);
		// Ends without yielding, so every assignment is done on the coroutine's first step.
		yield break;
	}

	/// <summary>
	/// 武将立ち絵・ぼかし 2・名前・家紋設定
	/// </summary>
	/// <param name="p_index">表示INDEX</param>
	/// <returns>コルーチン</returns>
	private IEnumerator SetBushoImages(int p_index)
	{
		ImageExtensions.SetSprite(this.m_BushoStandImge, this.standSprites[p_index], false);
		this.m_BushoStandBlurRawImg2.texture = this.blurTextures[p_index];
		ImageExtensions.SetSprite(this.m_BushoNameImg, this.kamonSprites[p_index], false);
		ImageExtensions.SetSprite(this.m_BushoCrestImg, this.m_GachaCrestAtlas.GetSprite(string.Format(KamonImageFormat, this.kamonIds[p_index].ToString(ZeroSuffix))), false);
		ImageExtensions.SetSprite(this.m_BushoCrestBlurImg, this.m_GachaCrestAtlas.GetSprite(string.Format(KamonBlurImageFormat, this.kamonIds[p_index].ToString(ZeroSuffix))), false);
		// As above, the work finishes on the first step.
		yield break;
	}

	#endregion メソッド
}
