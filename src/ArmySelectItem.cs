/*
 * Sets up one army button. Init counts the chapters whose first stage is Open or NextOpen into
 * progressLength. It picks the thumbnail and name sprites by UnionId and shows the first
 * progressLength number images with the active sprite and the rest with the inactive one.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// メインストーリー
/// 艦隊選択一つ分
/// </summary>
public class ArmySelectItem : MonoBehaviour
{
    #region CONSTANT
    /// <summary>
    /// D2 pads to two digits, so UnionId 3 gives "img_thum_03".
    /// </summary>
    private const string CHARA_FORMAT = "img_thum_{0:D2}";
    private const string ARMY_NAME_FORMAT = "img_obi_{0:D2}";
    private const string ENBALE_NUM_FORMAT = "img_fontact_{0:D2}";
    private const string DISABLE_NUM_FORMAT = "img_font_{0:D2}";
    #endregion


    #region SERIALIZE

    [SerializeField]
    [Header("--キャラサムネ")]
    private Image m_CharaImage;

    [SerializeField]
    [Header("--軍名画像")]
    private Image m_ArmyName;

    [SerializeField]
    [Header("--話数の親オブジェ")]
    private Transform m_NumsRoot;
    #endregion


    #region PRIVATE
    private Image[] m_NumImages;

    private UnityUIAtlas m_Atlas;

    public int progressLength { get; private set; }
    #endregion


    #region PUBLIC

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="_index">ボタンの場所指定</param>
    /// <param name="data">エリア情報</param>
    /// <param name="_atlas"></param>
    public void Init(int _index, ChapterCatalog data, UnityUIAtlas _atlas)
    {
        progressLength = 0;
        foreach (var step in data.Chapters)
        {
            // Only each chapter's first stage decides whether it counts as reached.
            if (step.Stages[0].CurrentLock == ChapterCatalog.LockState.Open ||
                step.Stages[0].CurrentLock == ChapterCatalog.LockState.NextOpen)
            {
                // progressLength is reset at the start of Init, so each call counts only the
                // chapters in the current data.
                progressLength++;
            }
        }

        m_Atlas = _atlas;
        GetComponent<MenuButtonContents>().buttonNum = _index;

        // The number images are collected once on the first Init and reused on later calls.
        if (m_NumImages == null)
        {
            m_NumImages = m_NumsRoot.GetComponentsInChildren<Image>();
        }

        // 各画像のセット
        ImageExtensions.SetSpriteFromAtlas(m_CharaImage, m_Atlas, string.Format(CHARA_FORMAT, data.UnionId), false);
        ImageExtensions.SetSpriteFromAtlas(m_ArmyName, m_Atlas, string.Format(ARMY_NAME_FORMAT, data.UnionId), false);

        for (int i = 0; i < m_NumImages.Length; i++)
        {
            // Images are numbered from one: with progressLength 2 and five images, images 1 and 2
            // use img_fontact and images 3 to 5 use img_font.
            var format = (i < progressLength) ? ENBALE_NUM_FORMAT : DISABLE_NUM_FORMAT;
            ImageExtensions.SetSpriteFromAtlas(m_NumImages[i], m_Atlas, string.Format(format, (i + 1)), false);
        }
    }
    #endregion
}
