/*
 * Unity component for a single event story banner. Init stores the record, the click callback and
 * the banner sprite, and OnClick later passes this item back to that callback so its owner can
 * read Data.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class EventStoryBannerItem : MonoBehaviour
{
    /// <summary>
    /// バナー画像
    /// </summary>
    [Header("--バナー画像")]
    [SerializeField]
    private Image m_BannerImage;

    private Action<EventStoryBannerItem> m_OnClickedCallback;
    public EventRecord Data { get; private set; }
    public void Init(EventRecord data, Sprite sprite, Action<EventStoryBannerItem> onClickedCallback)
    {
        this.Data = data;
        m_OnClickedCallback = onClickedCallback;
        m_BannerImage.sprite = sprite;
    }

    // Callback on click
    public void OnClick()
    {
        // Does nothing if Init was never called or was given a null callback.
        if (m_OnClickedCallback != null) m_OnClickedCallback(this);
    }
}
