/*
 * Coroutine that presents the card at index: it clears old rarity icons, moves the character
 * animator to a start or loop state, and waits until animator layer 1 reaches the target state. It
 * then shows that card's sprites and blur texture, adds rarity icons, and waits for the skill
 * voice or a fixed delay. m_AnimEndFlg is the shared flag behind both waits.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class EventAnnounce : BaseMenu
{
  private IEnumerator PlayBushouAnimation(int index) {
    EventAnnounce eventAnnounce = this;
    CardInfo2 data = eventAnnounce.m_DataAnnounce.CardList[index];
    if (eventAnnounce.m_RareIconRoot.childCount != 0) {
      // Destroy is deferred to the end of the frame, so childCount stays fixed here and every
      // child is reached.
      for (int i = 0; i < eventAnnounce.m_RareIconRoot.childCount; ++i)
        UnityEngine.Object.Destroy((UnityEngine.Object) eventAnnounce.m_RareIconRoot.GetChild(i).gameObject);
    }
    // The first card gets the full start animation; later cards jump to loop A and wait for loop
    // B.
    if (index == 0) {
      eventAnnounce.m_CharaAnimator.Play(EventAnnounce.HASH_START);
      eventAnnounce.m_CharaAnimator.SetBool(EventAnnounce.ANIM_START_BOOL_NAME, true);
      eventAnnounce.StartCoroutine(eventAnnounce.PlaySE(105U, 334f));
      eventAnnounce.m_AnimHash = EventAnnounce.HASH_BUSHOU;
      eventAnnounce.StartCoroutine(eventAnnounce.PlaySE(4294967111U, 1306f));
    } else {
      eventAnnounce.m_CharaAnimator.Play(EventAnnounce.HASH_BUSHOU_ROOP_A);
      SoundManager.PlaySE(89U, true);
      eventAnnounce.m_AnimHash = EventAnnounce.HASH_BUSHOU_ROOP_B;
      yield return (object) null;
    }
    eventAnnounce.m_AnimEndFlg = false;
    // Checked once per frame against the layer 1 full path hash.
    while (!eventAnnounce.m_AnimEndFlg) {
      if (eventAnnounce.m_CharaAnimator.GetCurrentAnimatorStateInfo(1).fullPathHash == eventAnnounce.m_AnimHash)
        eventAnnounce.m_AnimEndFlg = true;
      yield return (object) null;
    }
    eventAnnounce.StartCoroutine(eventAnnounce.PlaySE(4294967164U, index == 0 ? 1632f : 373f));
    eventAnnounce.StartCoroutine(eventAnnounce.PlaySE(15U, index == 0 ? 1626f : 349f));
    eventAnnounce.m_BushoStandImg.sprite = eventAnnounce.m_CardList[index];
    eventAnnounce.m_BushoStandBlurImg.texture = (Texture) eventAnnounce.m_BushoBlurRenderTextures[index];
    eventAnnounce.m_BushoNameImg.sprite = eventAnnounce.m_CardNameList[index];
    CardMaster rareData = MasterTable<CardMaster>.Get(data.CardId.ToString());
    // Starting at 1 gives one icon fewer than the rarity, so rarity 3 spawns two icons and rarity
    // 1 spawns none.
    for (int i = 1; i < rareData.GetCardRare(); ++i) {
      GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(eventAnnounce.m_RareIcon);
      gameObject.transform.SetParent((Transform) eventAnnounce.m_RareIconRoot, false);
    }
    yield return (object) new WaitForSeconds(1114f);
    // The flag is reset, then set by the voice callback or after the fixed wait.
    eventAnnounce.m_AnimEndFlg = false;
    if (!string.IsNullOrEmpty(data.SkillName) && SoundManager.CheckVoiceFileName(data.SkillName)) {
      SoundManager.PlayVoiceName(data.SkillName, new SoundManager.VoiceCallback(() => eventAnnounce.m_AnimEndFlg = true));
    } else {
      yield return (object) new WaitForSeconds(419f);
      eventAnnounce.m_AnimEndFlg = true;
    }
    yield return (object) new WaitUntil((Func<bool>) (() => eventAnnounce.m_AnimEndFlg));
  }
}
