/*
 * Loads the result assets for a gacha draw, then starts the reveal. Records passed in the
 * arguments are read, two sprites are loaded per known card, and each stand sprite is rendered
 * into a texture. The drawn card list is replaced and the story voice is swapped before the result
 * routine begins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GachaResultAnimation : BaseMenu
{
	private IEnumerator MakeParam(Dictionary<string, object> arguments = null)
	{
		// Missing keys leave the fields at their previous values.
		if (arguments.ContainsKey("gachaResultList"))
		{
			gachaResultList = (ConfigLoader)arguments["gachaResultList"];
		}
		if (arguments.ContainsKey("gachaListParam"))
		{
			gachaListParam = (GachaData2)arguments["gachaListParam"];
		}
		if (arguments.ContainsKey("unionSelectIndex"))
		{
			selectedIndex = (int)arguments["unionSelectIndex"];
		}
		// The arrays are sized by record count, so a record without a card master keeps null
		// slots.
		int itemCount = gachaResultList.Records.Count;
		standSprites = new Sprite[itemCount];
		kamonSprites = new Sprite[itemCount];
		blurTextures = new RenderTexture[itemCount];
		for (int index = 0; index < gachaResultList.Records.Count; index++)
		{
			resultCharacterIds.Add(gachaResultList.Records[index].CardId);
			CardMaster card = MasterTable<CardMaster>.GetById(gachaResultList.Records[index].CardId.ToString());
			if (card != null)
			{
				// Each load is awaited before the next, so callbacks fill the current index.
				yield return StartCoroutine(SpriteLoader.LoadSpriteByAddress(gachaResultList.Records[index].CardId, (ulong resourceId, ResourceHandle handle, Sprite sprite) =>
				{
					standSprites[index] = sprite;
				}));
				yield return StartCoroutine(SpriteLoader.LoadSpriteByDetail(card.CharaId, (ulong resourceId, ResourceHandle handle, Sprite sprite) =>
				{
					kamonSprites[index] = sprite;
				}));
			}
		}
		for (int index = 0; index < standSprites.Length; index++)
		{
			// One shared image renders every sprite, so each render finishes before the next
			// sprite is set.
			ImageExtensions.SetSprite(m_BushoStandBlurBaseImg, standSprites[index], false);
			yield return RenderTextureCreate.CreateRenderTextureCoroutine(m_BushoStandBlurBaseImg.gameObject, (RenderTexture texture, GameObject target, Vector2 size) =>
			{
				blurTextures[index] = texture;
			}, true, null, true, 1, 667, 375);
			yield return null;
		}
		// The reveal reads the drawn cards from resultCards; Start only fills it from
		// LastGachaDraw, so the cards found above replace its placeholder.
		List<CardMaster> drawnCards = resultCharacterIds.ConvertAll((uint id) => MasterTable<CardMaster>.GetById(id.ToString())).FindAll((CardMaster c) => c != null);
		// When no ids resolve, the placeholder cards stay.
		if (drawnCards.Count > 0)
		{
			resultCards = drawnCards;
		}
		SoundManager.UninstallStoryVoice();
		SoundManager.InstallStoryVoice(string.Format(ElnotecMovieFormat, 0.ToString(ZeroSuffix)), null);
		StartResultRoutine();
	}
}
