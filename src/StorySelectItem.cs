/*
 * Drives one story entry in a chapter's story list. Init ties it to a chapter item and index,
 * chooses the clickable object from the lock switch by the stage's lock state, and calls
 * UpdateState to show the matching visual and number. Unlock plays a key animation, moves the
 * click handler onto the unlocked object, then runs the callback. Unlock and OnDisable use the key
 * animator instance that Start creates.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class StorySelectItem : MonoBehaviour
{
	[SerializeField] private Image m_BaseImage;
	[SerializeField] private Text m_StoryNum;
	[SerializeField] private SwitchMultiObject m_LockSwitch;
	[SerializeField] private Animator m_KeyPrefab;

	public ChapterSelectItem chapterItem { get; private set; }
	public int storyIndex { get; private set; }

	private Button m_Button;
	private Animator m_KeyAnime;
	private System.Action<StorySelectItem> m_OnClick;

	public ChapterCatalog mainStory { get { return chapterItem.mainStory; } }
	public ChapterCatalog.ChapterInfo chapterData { get { return chapterItem.chapterData; } }
	public ChapterCatalog.StageInfo storyData { get { return chapterItem.chapterData.Stages[storyIndex]; } }
	public bool isUnlocked { get { return storyData.CurrentLock == ChapterCatalog.LockState.Open; } }
	public bool isLocking { get { return !isUnlocked; } }

	private void Start()
	{
		m_KeyAnime = Instantiate(m_KeyPrefab);
		m_KeyAnime.transform.SetParent(this.transform, false);
		m_KeyAnime.gameObject.SetActive(false);
	}

	private void OnDisable()
	{
		m_KeyAnime.gameObject.SetActive(false);
	}

	private void OnClick()
	{
		m_OnClick?.Invoke(this);
	}

	private IEnumerator UnlockCoroutine(System.Action _onFinish)
	{
		m_KeyAnime.gameObject.SetActive(true);
		m_KeyAnime.Play("ef_story_unlock_01");
		SoundManager.PlaySE(1007u, false);
		// The fade flag stays set for the whole animation and is cleared before the callback runs.
		ScreenManager.FadeEnabled = true;
		yield return new WaitForSeconds(1.1f);
		m_LockSwitch.Switch(0);
		// Detaching from the old object first stops the locked visual from still firing OnClick.
		m_Button.onClick.RemoveListener(OnClick);
		m_Button = m_LockSwitch.GetSwitchObjects()[0].GetComponent<Button>();
		if (m_Button != null)
		{
			// Removing before adding keeps the handler from being registered twice.
			m_Button.onClick.RemoveListener(OnClick);
			m_Button.onClick.AddListener(OnClick);
		}
		SoundManager.PlaySE(1008u, false);
		// Only the fifth story (index 4) also waits one frame and then on the key animator's layer
		// 0.
		if (storyIndex == 4)
		{
			yield return null;
			yield return new AnimatorStateWait(m_KeyAnime, 0);
		}
		ScreenManager.FadeEnabled = false;
		_onFinish?.Invoke();
		if (TutorialManager.IsTutorialPending)
			TutorialManager.TutorialProcessRun();
	}

	public void Init(ChapterSelectItem _chapterItem, int _index, System.Action<StorySelectItem> _onClick)
	{
		chapterItem = _chapterItem;
		m_OnClick = _onClick;
		storyIndex = _index;

		// The lock state's value minus one selects the switch object, so a state of value 1 picks
		// element 0.
		m_Button = m_LockSwitch.GetSwitchObjects()[(int)storyData.CurrentLock - 1].GetComponent<Button>();
		if (m_Button != null)
		{
			if (storyData.CurrentLock == ChapterCatalog.LockState.NotOpen)
			{
				// A NotOpen entry gets no click listener and its button is disabled.
				m_Button.enabled = false;
			}
			else
			{
				m_Button.onClick.RemoveListener(OnClick);
				m_Button.onClick.AddListener(OnClick);
			}
		}

		UpdateState();
	}

	public YieldInstruction Unlock(System.Action _onFinish = null)
	{
		return StartCoroutine(UnlockCoroutine(_onFinish));
	}

	public void UpdateState()
	{
		bool b_enableStoryNum = storyData.CurrentLock != ChapterCatalog.LockState.NotOpen;

		m_LockSwitch.Switch((int)storyData.CurrentLock - 1);
		m_StoryNum.enabled = b_enableStoryNum;
		// The number is one-based, so index 0 shows as 1.
		m_StoryNum.text = string.Format(TextLocalizer.GetText(TextCategory.Menu, "mainstory_story_num_format", string.Empty), storyIndex + 1);
	}
}
