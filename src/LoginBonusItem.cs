/*
 * Shows one slot of a login bonus grid. Init binds a reward and its position, and LoadResource
 * then fetches that reward's icon and name. PlayStamp and SetStampEnable show the claimed stamp.
 * Init has to run before LoadResource, because the load reads CurrentReward. The resource id kept
 * from the load is released in OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoginBonusItem : MonoBehaviour
{
    public void Init(LetterData reward, int index)
    {
        ItemIndex = index;
        CurrentReward = reward;
        // A null reward hides the image and count and returns early, leaving the stamp as it was,
        // but the position label is still set.
        var isEmpty = CurrentReward == null;
        m_ItemImage.enabled = !isEmpty;
        m_NumText.enabled = !isEmpty;
        if (m_IDText != null)
        {
            // The label is one-based, so index 0 shows "1".
            m_IDText.text = (ItemIndex + 1).ToString();
        }
        if (isEmpty)
        {
            return;
        }
        m_NumText.text = string.Format("×{0}", CurrentReward.RewardCount);
        SetStampEnable(false);
    }
    public LetterData CurrentReward { get; private set; }
    [SerializeField]
    private Text m_IDText;
    [SerializeField]
    private Image m_ItemImage;
    [SerializeField]
    private Text m_NumText;
    [SerializeField]
    private UIEasing m_StampAnime;
    private ulong m_ResourceId;
    private void OnDestroy()
    {
        SpriteLoader.ReleaseResource(m_ResourceId);
    }
    public int ItemIndex { get; private set; }
    public CustomYieldInstruction PlayStamp()
    {
        m_StampAnime.gameObject.SetActive(true);
        m_StampAnime.Reset();
        // The sound plays through the callback given to Play, and the returned instruction lets a
        // coroutine wait for the stamp to stop.
        m_StampAnime.Play(() => SoundManager.PlaySE(14u, false));
        return m_StampAnime.WaitForStop();
    }
    private IEnumerator LoadIconRoutine(Action onComplete)
    {
        yield return UserSession.LoadRewardResource((GameConfig.ResourceCategory)CurrentReward.RewardType, CurrentReward.RewardTypeValue, delegate(string name, ulong resourceId, Sprite sprite)
        {
            ItemText = name;
            m_ItemImage.sprite = sprite;
            m_ResourceId = resourceId;
        });
        if (onComplete != null)
        {
            onComplete();
        }
    }
    public string ItemText { get; private set; }
    public YieldInstruction LoadResource(Action onComplete)
    {
        return StartCoroutine(LoadIconRoutine(onComplete));
    }
    public RectTransform CachedRect => m_RectTransform ?? (m_RectTransform = GetComponent<RectTransform>());
    private RectTransform m_RectTransform;
    public void SetStampEnable(bool enable)
    {
        m_StampAnime.gameObject.SetActive(enable);
        if (enable)
        {
            // Jumps to the last status, StatusCount - 1, so the stamp appears finished without
            // animating.
            m_StampAnime.SetAnimeProgress(m_StampAnime.StatusCount - 1);
        }
        else
        {
            m_StampAnime.Reset();
        }
    }
}
