/*
 * Drives one character card in a unit-skill cut-in by placing it, sizing its rects, setting the
 * character sprite, and running its entry animations and grey-level fades. MoveIn plays "Up" or
 * "Down" paused and resumes it after the delay, while Move2 plays "In". Both share corou, so a
 * call made while either coroutine runs starts nothing new and its callback is not invoked.
 * m_CardColor makes a repeated fade toward the current tint call back at once.
 */
using System;
using System.Collections;

using UnityEngine;


public class CutInUnitSkillCharaCard : CutInChild
{
	public RectTransform[] m_CardTransList;

	Coroutine corou;

	enum CardColor
	{
		White,
		Black,
	}

	CardColor m_CardColor;
	public void Init()
	{
		hide();
		m_CardColor = CardColor.White;
	}

	public void MoveIn(int cnt,float delay,Action endCallback)
	{
		disp(false);

		var dic = string.Empty;

		// Example: cnt 3 gives "Up" and cnt 4 gives "Down".
		if( cnt%2 != 0 )
		{
			dic = "Up";
		}
		else
		{
			dic = "Down";
		}

		PlayAnim(dic,0F);

		Pause();

		if(corou == null)
		{
			corou = StartCoroutine(_MoveIn(delay,endCallback));
		}
	}

	IEnumerator _MoveIn(float delay,Action endCallback)
	{
		yield return UtilBattle.CreateWaitForSeconds(delay);

		Resume();

		while(CheckEnd() == false)
		{
			yield return null;
		}

		// Cleared before the callback so the callback can start another move.
		corou = null;

		endCallback();
	}

	public void Move2(Action endCallback = null)
	{
		PlayAnim("In",0F);

		if(corou == null)
		{
			corou = StartCoroutine(_Move2(endCallback));
		}
	}

	IEnumerator _Move2(Action endCallback)
	{
		yield return null;

		while(CheckEndName("In") == false)
		{
			yield return null;
		}

		corou = null;

		if (endCallback != null)
		{
			endCallback();
		}
	}

	public void FadeBlackColor(Action endCallback)
	{
		if (m_CardColor == CardColor.White)
		{
			m_CardColor = CardColor.Black;

			// Grey level goes from 1 to 0.25 over 0.3 seconds.
			FadeColor(1f, 0.25f, endCallback);
		}
		else
		{
			endCallback();
		}
	}

	public void FadeWhiteColor(Action endCallback)
	{
		if (m_CardColor == CardColor.Black)
		{
			m_CardColor = CardColor.White;

			FadeColor(0.25f, 1f, endCallback);
		}
		else
		{
			endCallback();
		}
	}

	void FadeColor(float startColorValue, float endColorValue, Action endCallback)
	{
		// Colors are captured once so each image keeps its own alpha while only r, g and b are
		// rewritten each step.
		Color[] startColor = new Color[CharaImgs.Length];
		for (int i = 0; i < CharaImgs.Length; i++)
		{
			startColor[i] = CharaImgs[i].color;
		}

		StartCoroutine(UtilBattle.ChangeValue(startColorValue, endColorValue, 0.3f, (t) =>
		{
			for (int i = 0; i < CharaImgs.Length; i++)
			{
				startColor[i].r = t;
				startColor[i].g = t;
				startColor[i].b = t;
				CharaImgs[i].color = startColor[i];
			}
		}, endCallback));
	}

	public void SetMaskSize(Vector2 size)
	{
		for( int ii = 0; ii < m_CardTransList.Length; ii++ )
		{
			var sizeVectol = m_CardTransList[ii].sizeDelta;

			// Only the width changes, and each rect keeps its height.
			sizeVectol.x = size.x;

			m_CardTransList[ii].sizeDelta = sizeVectol;
		}
	}

	public void SetPosition(Vector3 pos)
	{
		RectTransform r = GetComponent<RectTransform>();
		r.anchoredPosition3D = pos;
	}

	public void SetChara(Sprite chara , float eyePos)
	{
		for(int i = 0;i < CharaImgs.Length;i++)
		{
			ImageExtensions.SetSprite(CharaImgs[i],chara,true);
			RectTransform r = CharaImgs[i].gameObject.GetComponent<RectTransform>();

			// Example: with width 200 and eyePos 40, x is 60.
			float anchorPositionX = r.rect.width / 2.0f - eyePos;
			
			r.anchoredPosition3D = new Vector3(anchorPositionX, 0.0f,0.0f);
		}
	}
}
