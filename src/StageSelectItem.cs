/*
 * Drives one stage entry in a list. Init stores the stage index and quest data, shows the quest's
 * name from the master table, starts loading the background sprite, and records the layout
 * element's starting min height. ResizeAnime tweens that min height to grow or shrink the entry.
 * OnDestroy releases the loaded sprite using the key kept from the load callback.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// オーバーライドするかはわからないので汎用的に作っておく
/// </summary>
public class StageSelectItem : MonoBehaviour
{
	const float ANIM_TIME = 0.2f;
	/// <summary>
	/// ステージ順
	/// </summary>
	public int chapterIndex { get; private set; }

    /// <summary>
    /// 管理しているステージ
    /// </summary>
    public PresetParameters    m_dataQest { get; private set; }

    /// <summary>
    /// ボタン管理コンポーネント
    /// </summary>
    public MenuButtonContents content { get { return m_MenuContent; } }
    public RectTransform      rectTransform { get; private set; }

	public bool               isShowingStory { get; private set; }

	public float              baseHeight   { get; private set; }

    [SerializeField, Header("--ステージの名称")]
    UnityEngine.UI.Text        m_TitleNum;

    [SerializeField, Header("--ボタン管理コンポーネント")]
    private MenuButtonContents m_MenuContent;

	[HeaderAttribute("--ボタン背景")]
	[SerializeField]
	private Image m_Back;

	private LayoutElement m_LayoutElement;
	// コルーチン管理用
	Coroutine m_AnimCoroutine;

	/// <summary>
	/// This key is set only inside the sprite-load callback and is read in OnDestroy.
	/// </summary>
	private ulong    m_uKey;
	void OnDestroy()
	{
		SpriteLoader.ReleaseResource(m_uKey);
    }

	// Use this for initialization
	public void Init(int _stageIndex, PresetParameters quest)
	{
		rectTransform = GetComponent<RectTransform>();
		m_LayoutElement = GetComponent<LayoutElement>();
		chapterIndex          = _stageIndex;
        m_dataQest            = quest;
        content.buttonNum     = _stageIndex;
		// The callback can run after Init returns, so the background sprite and key are filled in
		// later.
		StartCoroutine(SpriteLoader.LoadSpriteByRecord(quest.ListImageName, (ulong ukey, ResourceHandle obj, Sprite sp) =>
		{
			m_Back.sprite   = sp;
			m_uKey = ukey;
		}));
		// This is read before any resize, so it holds the layout's starting min height.
		baseHeight = m_LayoutElement.minHeight;

		QuestMaster current     = MasterTable<QuestMaster>.FindWithIndex(quest.CurrentQuestId.ToString());
        m_TitleNum.text         = current.QuestName;
    }

	public YieldInstruction ResizeAnime(float height, TweenCoroutines.EaseType easing, bool enable)
	{
		if (m_AnimCoroutine != null)
		{
			StopCoroutine(m_AnimCoroutine);
		}
		// The flag changes at once, before the animation finishes.
		isShowingStory = enable;
		// Example: if the current height is 120 and the target is 300, then at t = 0.5 minHeight
		// becomes 210. An interrupted resize therefore continues from wherever it stopped.
		float previous = m_LayoutElement.minHeight;
		m_AnimCoroutine = StartCoroutine(TweenCoroutines.Tween(ANIM_TIME,
			easing,
			t => {
				m_LayoutElement.minHeight = Mathf.Lerp(previous, height, t);
			},
			null));
		return m_AnimCoroutine;
	}
}
