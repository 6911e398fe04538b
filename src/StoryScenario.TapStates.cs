/*
 * Advances the story on a tap once text playback has ended or not started, first stopping all
 * voices and hiding the character's emotion display.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ストーリーシナリオ
/// </summary>
public partial class StoryScenario : MonoBehaviour
{
	public enum VoiceState
	{
		None = 0,
		Play = 1,
		End = 2,
	}

	public enum TextState
	{
		None = 0,
		Play = 1,
		End = 2,
	}

	/// <summary>
	/// タップ
	/// </summary>
	private IEnumerator TapObjC(bool isFade)
	{
		// Taps are ignored while the text is still playing.
		if (m_TextState == TextState.End || m_TextState == TextState.None)
		{
			m_isTouchPeekTime = true;
			EndCommand();
			SoundManager.StopAllVoice();
			m_ComChara.EmotionHide();
			int savedCommandCount = m_nowCommand_cnt;
			// Waiting one frame lets other code move to the next command; Next runs only if the
			// counter is unchanged, so one tap does not advance twice.
			yield return null;
			if (savedCommandCount == m_nowCommand_cnt)
			{
				Next(true);
			}

			yield return null;
			m_isTouchPeekTime = false;
		}
		yield break;
	}
}
