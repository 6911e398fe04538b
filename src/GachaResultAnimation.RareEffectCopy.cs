/*
 * Coroutine that prepares the rare-card effect for one result index. It sets the draw switches on
 * the first card and waits on the base menu's routine. It then resets the blur material and the
 * image arrays, and loads each drawn character's stand and blur images. For the cards that
 * StandVoiceCardPicker picks, it also loads the masked stand and crest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Left out of the build (see Game.csproj): a garbled repeat of MakeParam (GachaResultAnimation.MakeParam.cs),
// which loads the stand, crest and blur images of every drawn card, and of SetBushoStandImages
// (GachaResultAnimation.BushoImages.cs); it treats the image arrays as lists and calls types that exist nowhere.
public partial class GachaResultAnimation : BaseMenu
{
	private IEnumerator ShowRareEffectRoutine(int index)
	{
		// Only the first card turns the switches on, and GachaDrawSwitches keeps them for later
		// cards.
		if (index == 0)
		{
			GachaDrawSwitches.CJLGIABIABD().SetSwitches(true, false);
		}
		BGAEGMJGEFP.CJLGIABIABD(null, "GachaResultAnimation.ResultRequest");
		LINMCJHBDMI.NGOPKJFPJKL(FGLCMHAIAPK.JPCINFMOHEI_FadeBlack, false, false);
		yield return base.StartCoroutine(base.GHENJLCFGAN());
		blurMaterial = ScreenManager.GetScreenBurrMaterialCopy(true);
		blurTextures = new RenderTexture[0];
		standSprites = new Sprite[0];
		kamonSprites = new Sprite[0];
		MasterDataManager masterDataManager = MasterDataManager.JABOFFEHBKI();
		string standPath = masterDataManager.JFLIPBJBMAI.HLNMNKDKMJA;
		string blurPath = masterDataManager.JFLIPBJBMAI.FCHOEALMFBH;
		string kamonPath = masterDataManager.JFLIPBJBMAI.FPEPOJEEPHP;
		string standMaskPath = masterDataManager.JFLIPBJBMAI.EJIFGFIHMNH;
		for (int i = 0; i < resultCharacterIds.Count; i++)
		{
			CardMaster card = MasterTable<CardMaster>.Get(resultCharacterIds[i].ToString());
			// Ids of 100000 and up are shifted down before the lookup: for example, 100012 reads
			// entry 12.
			PIHJDLOLMMF bushoData = ((card.FMKAENDFMIM >= 100000) ? MasterTable<PIHJDLOLMMF>.Get((card.FMKAENDFMIM - 100000).ToString()) : MasterTable<PIHJDLOLMMF>.Get(card.FMKAENDFMIM.ToString()));
			standSprites.Add(AsyncResourceLoader.CBNJPCJGKOB(standPath));
			Texture2D item = CABHIPPFLLI.CJLGIABIABD(blurPath + string.Format("{0}/{1}.png", card.FMKAENDFMIM.ToString(ZeroSuffix), bushoData.FCFFJCHBIKL.PJLGIFDLHKJ.ToString(ZeroSuffix)));
			blurTextures.Add(item);
			int[] array = new int[resultCards.Count];
			for (int j = 0; j < resultCards.Count; j++)
			{
				uint cardId = resultCards[j].HCGNEIFIBLA();
				// A card whose FIKGJECODJN is 3 counts as level 3 without a table lookup, and
				// every other card reads HID_KakuhouLevel.
				if (resultCards[j].FIKGJECODJN == 3)
				{
					array[j] = 3;
				}
				else
				{
					array[j] = (int)MasterTable<DLMGAIGLBNP>.Get(cardId.ToString()).OFGJFLNJNPL.GPHLKEFKJNL.HID_KakuhouLevel;
				}
			}
			int[] array2 = StandVoiceCardPicker.PickCards(array, card.APPFEANFANE, card.FIKGJECODJN);
			// A null pick stops the whole loop, so later characters get no images.
			if (array2 == null)
			{
				break;
			}
			int[] array3 = array2;
			foreach (int num in array3)
			{
				// Only when a picked value equals this character's loop index are the masked stand
				// and crest loaded.
				if (num == i)
				{
					standSprites.Add(AsyncResourceLoader.CBNJPCJGKOB(standMaskPath));
					kamonSprites.Add(AsyncResourceLoader.CBNJPCJGKOB(kamonPath));
				}
			}
		}
		yield return CLKJKPCAKLD.CJLGIABIABD(standSprites);
		yield return CLKJKPCAKLD.CJLGIABIABD(kamonSprites);
		PCELOBCBGON.CJLGIABIABD(index, resultCharacterIds[index]);
	}
}
