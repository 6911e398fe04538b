/*
 * Coroutine that shows one card from the announce data. It clears old rarity icons, plays the
 * intro (first card) or loop animation, and waits for the animator to reach a target state. It
 * then swaps in the card's images, adds rarity icons, and holds during the skill voice or three
 * seconds.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class EventAnnounce : BaseMenu
{
	private IEnumerator victoryAnimation(int index)
	{
		CardInfo2 cardInfo = this.m_DataAnnounce.CardList[index];
		if (this.m_RareIconRoot.childCount != 0)
		{
			for (int i = 0; i < this.m_RareIconRoot.childCount; i++)
			{
				// Destroy takes effect at frame end, so childCount and indices stay stable and
				// every old icon is removed.
				UnityEngine.Object.Destroy(this.m_RareIconRoot.GetChild(i).gameObject);
			}
		}
		if (index == 0)
		{
			this.m_CharaAnimator.Play(EventAnnounce.HASH_START);
			this.m_CharaAnimator.SetBool(EventAnnounce.ANIM_START_BOOL_NAME, true);
			base.StartCoroutine(this.PlaySE(1024u, 0.5f));
			// The polling loop below ends once layer 0 reaches this state.
			this.m_AnimHash = EventAnnounce.HASH_BUSHOU;
			base.StartCoroutine(this.PlaySE(1015u, 4.4f));
		}
		else
		{
			this.m_CharaAnimator.Play(EventAnnounce.HASH_BUSHOU_ROOP_A);
			SoundManager.PlaySE(1015u, false);
			this.m_AnimHash = EventAnnounce.HASH_BUSHOU_ROOP_B;
			yield return null;
		}
		this.m_AnimEndFlg = false;
		while (!this.m_AnimEndFlg)
		{
			AnimatorStateInfo currentAnimatorStateInfo = this.m_CharaAnimator.GetCurrentAnimatorStateInfo(0);
			if (currentAnimatorStateInfo.fullPathHash == this.m_AnimHash)
			{
				this.m_AnimEndFlg = true;
			}
			yield return null;
		}
		// Sound delays are 1.5 s for the first card and 0.5 s afterwards.
		base.StartCoroutine(this.PlaySE(1017u, (index == 0) ? 1.5f : 0.5f));
		base.StartCoroutine(this.PlaySE(1018u, (index == 0) ? 1.5f : 0.5f));
		this.m_BushoStandImg.sprite = this.m_CardList[index];
		RenderTexture blurTexture = this.m_BushoBlurRenderTextures[index];
		this.m_BushoStandBlurImg.texture = blurTexture;
		this.m_BushoNameImg.sprite = this.m_CardNameList[index];
		CardMaster cardMaster = MasterTable<CardMaster>.Get(cardInfo.CardId.ToString());
		int j = 0;
		// One icon per rarity level: CardRare 3 gives three icons, 0 gives none.
		while (j < cardMaster.CardRare)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_RareIcon);
			gameObject.transform.SetParent(this.m_RareIconRoot, false);
			j++;
		}
		yield return new WaitForSeconds(1f);
		this.m_AnimEndFlg = false;
		if (!string.IsNullOrEmpty(cardInfo.SkillName) && SoundManager.CheckVoiceFileName(cardInfo.SkillName))
		{
			// The voice-finished callback sets the flag that releases the wait.
			SoundManager.PlayStoryVoice(cardInfo.SkillName, delegate
			{
				this.m_AnimEndFlg = true;
			});
			yield return new WaitUntil(() => this.m_AnimEndFlg);
		}
		else
		{
			// Without a playable voice the card stays for a fixed three seconds.
			yield return new WaitForSeconds(3f);
			this.m_AnimEndFlg = true;
			yield return new WaitUntil(() => this.m_AnimEndFlg);
		}
		yield return new WaitForSeconds(1f);
	}
}
