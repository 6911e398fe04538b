/*
 * Shows a reward popup: for each reward record it loads an icon sprite, then creates an item under
 * a parent object and records the resource ID, which OnDestroy releases. Open sets the message and
 * adds a close handler that calls the caller's callback once, and OnEnter plays a sound and
 * closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//ADVでのリワード報酬ダイアログ
public class PopupADVReward : PopupBase
{
    [Header("--報酬アイテム")]
    [SerializeField]
    GameObject m_Item;
    [SerializeField]
    [Header("--報酬アイテムの親")]
    GameObject m_ItemParent;
    [SerializeField]
    [Header("--テキスト")]
    Text m_Lebel;

    private Action m_endCallback;
    List<ulong> m_icontextureDownLoadingIDs;

    /// <summary>
    /// Releases every resource ID recorded by the load callbacks; the list stays null if Open never
    /// ran.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        // ダウンロード中のテクスチャキャンセル
        if (m_icontextureDownLoadingIDs != null)
        {
            for (int i = 0; i < m_icontextureDownLoadingIDs.Count; ++i)
            {
                SpriteLoader.ReleaseResource(m_icontextureDownLoadingIDs[i]);
            }
        }
    }

    // コールバック付ADVリワードダイアログを開く
    public void Open(string title, string message, List<GameDataRecord> rewards, Action onClosed)
    {
        // 閉じた時に呼ぶアクションを登録
        m_endCallback = onClosed;

        // ダウンロードキャンセル用の変数初期化
        m_icontextureDownLoadingIDs = new List<ulong>();

        this.gameObject.SetActive(true);
        for (int i = 0; i < rewards.Count; ++i)
        {
            // Copies the loop counter so each load callback reads its own reward, not the shared
            // final value of i.
            int itemIndex = i;

            StartCoroutine(SpriteLoader.LoadSpriteByKind(rewards[itemIndex].RewardTypeValue, (GameConfig.ResourceCategory)rewards[itemIndex].RewardType, (ulong id, ResourceHandle handle, Sprite sprite) =>
            {
                GameObject item = Instantiate<GameObject>(m_Item);
                NumberFormatter.AddChild(m_ItemParent, item);
                item.GetComponent<RewardItem>().Init(sprite, rewards[itemIndex].RewardCount, (GameConfig.ResourceCategory)rewards[itemIndex].RewardType, rewards[itemIndex].RewardTypeValue);
                m_icontextureDownLoadingIDs.Add(id);
            }));
        }

        m_Lebel.text = message;

        Open(title, OnEnter);
        Closed += (PopupBase closedPopup) =>
        {
            if (m_endCallback != null)
            {
                // Clearing it after the call means the callback runs at most once, even if Closed
                // fires again.
                m_endCallback();
                m_endCallback = null;
            }
        };
    }

    public void OnEnter()
    {
        // Ignores repeated presses while closing, so the sound and Close run only once.
        if (IsClosing)
        {
            return;
        }

        SoundManager.PlaySE(2, false);
        Close();
    }
}
