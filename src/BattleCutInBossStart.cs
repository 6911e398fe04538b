/*
 * Shows a boss-appearance cut-in. FirstInitialize instantiates the cut-in prefab once and attaches
 * it under this object, and Initialize then fills it per battle with an optional enemy sprite and
 * a wave banner sprite. The TimeLine coroutine shows it, waits, plays a sound effect, polls until
 * the child reports finished, then hides it and calls End. FirstInitialize must run before
 * Initialize, because Initialize uses the child it creates.
 */
using System.Collections;
using UnityEngine;

public class BattleCutInBossStart : BattleCutInBase
{
	[SerializeField]
	protected GameObject m_CutInBossPref;

	[SerializeField]
	protected UnityUIAtlas m_battleUIAtlas;

	private CutInChild m_CutInChild;

	public override void FirstInitialize()
	{
		base.FirstInitialize();
		m_CutInChild = Object.Instantiate(m_CutInBossPref).GetComponent<CutInChild>();
		UtilBattle.AttachObject(m_CutInChild.gameObject, base.transform);
	}

	public override void Initialize(Hashtable hash, System.Action endCallback = null)
	{
		if (hash.ContainsKey("enemy_spr"))
		{
			ImageExtensions.SetSprite(m_CutInChild.CharaImg, (Sprite)hash["enemy_spr"], true);
		}
		// The "battle_num" key is required and must hold a boxed uint, or the cast throws. It is
		// formatted as two digits, so 3 selects "battle_bossappear_wave_03".
		uint num = (uint)hash["battle_num"];
		Sprite sprite = m_battleUIAtlas.GetSprite("battle_bossappear_wave_" + num.ToString("00"));
		ImageExtensions.SetSprite(m_CutInChild.CharaImgs[0], sprite, false);
		base.Initialize(endCallback);
	}

	public override void disp()
	{
		m_CutInChild.hide();
		base.disp();
	}

	public override void hide()
	{
		base.hide();
	}

	protected override IEnumerator TimeLine()
	{
		m_CutInChild.disp(false);
		yield return UtilBattle.CreateWaitForSeconds(1.5f);
		SoundManager.PlaySE(21u);
		bool isCutInFinished = false;
		// CheckEnd is polled once per frame.
		while (!isCutInFinished)
		{
			isCutInFinished = m_CutInChild.CheckEnd();
			yield return null;
		}
		m_CutInChild.hide();
		End();
	}
}
