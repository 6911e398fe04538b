using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Shows held and required counts of two item kinds before a story unlock, then runs the caller's
/// decide callback for button 0 or cancel callback for button 1.
/// </summary>
public class PopupUnlockStory : PopupBase
{
	[Header("--所持課金アイテム数テキスト")]
	[SerializeField]
	private Text m_HaveStoneText;

	[Header("--使用課金アイテム数テキスト")]
	[SerializeField]
	private Text m_UseStoneText;

	[Header("--所持鍵アイテム数テキスト")]
	[SerializeField]
	private Text m_HaveKeyText;

	[Header("--使用鍵アイテム数テキスト")]
	[SerializeField]
	private Text m_UseKeyText;

	[Header("--チュートリアル用ボタン")]
	[SerializeField]
	private GameObject m_KeyButton;

	private Action m_DecideAction;

	private Action m_CancelAction;

	private static string UnlockTitleText
	{
		get
		{
			return TextLocalizer.GetText(TextCategory.Menu, "mainstory_unlock_title", string.Empty);
		}
	}

	private static string UnlockUseText
	{
		get
		{
			return TextLocalizer.GetText(TextCategory.Menu, "mainstory_unlock_use", string.Empty);
		}
	}

	public void Open(int useStoneCount, int useKeyCount, Action onDecide, Action onCancel)
	{
		// While a tutorial is pending, null is passed instead of Close as the second argument to
		// the base Open.
		Open(TextLocalizer.GetText(TextCategory.Menu, "mainstory_unlock_title", string.Empty), TutorialManager.IsTutorialPending ? null : new Action(Close));
		// Callbacks are kept until OnButtonPressed, where a null one is replaced by an empty
		// delegate.
		m_DecideAction = onDecide;
		m_CancelAction = onCancel;
		m_HaveStoneText.text = string.Format(UnlockUseText, UserSession.StoneCount);
		m_HaveKeyText.text = string.Format(UnlockUseText, UserSession.UserId);
		// Each text fills the localized pattern's {0} placeholder through string.Format.
		m_UseStoneText.text = string.Format(UnlockUseText, useStoneCount);
		m_UseKeyText.text = string.Format(UnlockUseText, useKeyCount);
	}

	public override void OpenEnd()
	{
		base.OpenEnd();
		if (TutorialManager.IsTutorialPending)
		{
			// The key button is passed as the only tutorial argument, after base.OpenEnd has run.
			TutorialManager.TutorialProcessRun(new object[] { m_KeyButton });
		}
	}

	protected override void OnButtonPressed(int index)
	{
		base.OnButtonPressed(index);
		// The sound plays for every index, before any callback runs.
		SoundManager.PlaySE(2U, false);
		if (index == 0)
		{
			Action decideAction = m_DecideAction;
			if (decideAction == null)
			{
				decideAction = delegate
				{
				};
			}
			decideAction();
		}
		else if (index == 1)
		{
			Action cancelAction = m_CancelAction;
			if (cancelAction == null)
			{
				cancelAction = delegate
				{
				};
			}
			cancelAction();
		}
		// Close runs after either callback and also for any other index.
		Close();
	}
}
