/*
 * Plays a versus cut-in. A prefab holding an Animator and a CutInChild is built once and hidden.
 * Each run places up to two characters on its image slots, shows the prefab, plays two sound
 * effects on a timer, and waits for the animation to finish before hiding it and calling End.
 * FirstInitialize must run before Initialize, which uses the CutInChild it stores.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleCutInPvPVS : BattleCutInBase
{
	[SerializeField]
	protected GameObject m_CutInRaidApperPref;

	private CutInChild m_CutInChild;

	private Animator m_Animator;

	private StoryChara m_Chara;

	public override void FirstInitialize()
	{
		base.FirstInitialize();
		m_Animator = UnityEngine.Object.Instantiate(m_CutInRaidApperPref).GetComponent<Animator>();
		UtilBattle.AttachObject(m_Animator.gameObject, base.transform);
		m_CutInChild = m_Animator.gameObject.GetComponent<CutInChild>();
		m_Animator.gameObject.SetActive(false);
	}

	public override void Initialize(Hashtable hash, Action endCallback = null)
	{
		base.Initialize(hash, endCallback);
		// Each key needs matching _form and _face entries holding ints, or the casts throw. The
		// slot's own colour is then made fully transparent. Both blocks write m_Chara, so when
		// both keys are present it ends up holding the vs character.
		if (hash.ContainsKey("chara"))
		{
			this.m_Chara = (StoryChara)hash["chara"];
			int num = (int)hash["chara_form"];
			int num2 = (int)hash["chara_face"];
			UtilBattle.AttachObject(this.m_Chara.gameObject, this.m_CutInChild.CharaImgs[0].transform);
			this.m_Chara.transform.ChangeLocalS(0.65f, 0.65f, 1f);
			this.m_Chara.transform.ChangeLocalP(-40f, 250f, 1f);
			this.m_Chara.SetForm(num, false);
			this.m_Chara.SetFace(num2);
			this.m_CutInChild.CharaImgs[0].color = new Color(1f, 1f, 1f, 0f);
		}
		if (hash.ContainsKey("vsChara"))
		{
			this.m_Chara = (StoryChara)hash["vsChara"];
			int num3 = (int)hash["vsChara_form"];
			int num4 = (int)hash["vsChara_face"];
			UtilBattle.AttachStoryCharaObject(this.m_Chara.gameObject, this.m_CutInChild.CharaImgs[1].transform);
			this.m_Chara.transform.ChangeLocalS(0.65f, 0.65f, 1f);
			this.m_Chara.transform.ChangeLocalP(40f, 300f, 1f);
			this.m_Chara.SetForm(num3, false);
			this.m_Chara.SetFace(num4);
			this.m_CutInChild.CharaImgs[1].color = new Color(1f, 1f, 1f, 0f);
		}
	}

	public override void disp()
	{
		base.disp();
	}

	public override void hide()
	{
		base.hide();
	}

	protected override IEnumerator TimeLine()
	{
		m_Animator.gameObject.SetActive(value: true);
		// The two sound effects start 0.5 s and 0.83 s after the cut-in appears.
		yield return new WaitForSeconds(0.5f);
		SoundManager.PlaySE(1001u, false);
		yield return new WaitForSeconds(0.33f);
		SoundManager.PlaySE(1002u, false);
		bool isLoopEnd = false;
		while (!isLoopEnd)
		{
			isLoopEnd = AnimCheckEnd();
			yield return null;
		}
		m_Animator.gameObject.SetActive(value: false);
		End();
	}

	private bool AnimCheckEnd()
	{
		// normalizedTime counts passes through layer 0's current state, so 1 means one full pass.
		// A value of 0.5 means halfway, and polling continues.
		if (m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
		{
			return true;
		}
		return false;
	}
}
