/*
 * Drives an opponent character in a PvP battle. Init stores the card record and scene character
 * and passes HP, sprites and effects to the BattleChara base, or hides the unit when no card is
 * given. DirectingAttack runs a coroutine that starts an enemy attack cut-in, then plays damage on
 * each target: once for a normal hit, or as two halves around a screen shake for a critical hit.
 * It waits for every started animation to report back before calling the end callback.
 * DirectingSkill hands card and damage data to the cut-in manager, and the remaining methods
 * expose fixed pose values, eye position and an attack sound number.
 */
using UnityEngine;
using System.Collections;

public class BattlePvPEnemy : BattleChara {
	private StoryChara m_Chara;
    private UserCardRecord m_CardData;

    public BattlePvPEnemy ()
	{
	}

    public uint CharaId
    {
        // Reads through m_CardData, so this needs Init to have been given a non-null card record.
        get { return m_CardData.Chara.CharaId; }
    }

    public void Init (UserCardRecord chara_data, StoryChara charaObj, Sprite charaSpr, Sprite charaThumSpr, GameObject atkEff, GameObject crtAtkEff, GameObject cardskillEff, Sprite cardStandSpr) {
        m_CardData = chara_data;
		m_Chara = charaObj;
        if (m_Chara != null)
        {
            m_Chara.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
        }

        // With no card record the base is set up with zero HP and no effects, and the unit is
        // hidden.
        if (m_CardData != null) {
            base.Init (true, m_CardData.Hp, m_CardData.MaxHp, charaSpr, charaThumSpr, atkEff, crtAtkEff, cardStandSpr, cardskillEff);
            SetElementIcon (chara_data.Card.ElementId);
		} else {
            base.Init(false, 0, 0, charaSpr, charaThumSpr, null, null, null, null);
			Hide();
		}
    }

	#region Directing
	public override void DirectingAttack (System.Collections.Generic.List<BattleChara> targets, System.Collections.Generic.List <long>[] damageList, uint[] target_states, uint criticalType, System.Action endCallback=null) {
		// The coroutine handle is kept in m_DirectingCorou on the base class.
		m_DirectingCorou = this.StartCoroutine (_DirectingAttack (targets, damageList, target_states, criticalType, endCallback));
	}
	private IEnumerator _DirectingAttack (System.Collections.Generic.List<BattleChara> targets, System.Collections.Generic.List <long>[] damageList, uint[] target_states, uint criticalType, System.Action endCallback) {

        // Counts animations still running: each start adds one and its callback subtracts one, and
        // the loop near the end waits for zero.
        int waitCount = 0;
        int form = 0;
        int face = 0;
        #region CutIn
        // Whatever name is passed, form always comes back 0 and face 1.
        SetATkStandData (m_Chara.Chara_Name(), ref form, ref face);

		Hashtable param = new Hashtable ();
		param.Add ("chara", m_Chara);
        param.Add("chara_form", form);
        param.Add("chara_face", face);
		param.Add ("criticalType", criticalType);
        param.Add("charaID", m_CardData.Chara.CharaId);

		uint seNo = GetAtkSeNo (criticalType);
        param.Add("atkSeNo", seNo);

        // Only a criticalType of exactly 1 selects the critical effect; every other value uses the
        // normal one.
        if(criticalType == 1u){
            param.Add("atkEff", GetCrtAttackEffect());
        }else{
            param.Add("atkEff", GetAttackEffect());
        }

        waitCount += 1;
        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.EnemyAttack, param, () => { waitCount -= 1; });

        #endregion
        #region Weak Attack
        // Only 0 plays a single hit and only 1 plays the split hit, so any other criticalType
        // shows the cut-in with no damage.
        if (criticalType == 0u) {
			yield return UtilBattle.CreateWaitForSeconds(0.5f);
			for (int i = 0; i < targets.Count; ++i) {
				if (targets [i] == null)
					continue;
                waitCount += 1;
				// Only the first entry of each target's damage list is shown, and targets,
				// damageList and target_states are indexed in step.
				targets [i].DirectingDamage (damageList [i][0], target_states[i], true, () => { waitCount -= 1;});
			}
        }
		#endregion

        #region Critical Attack
        if (criticalType == 1u) {
			yield return UtilBattle.CreateWaitForSeconds(0.5f);
			for (int i = 0; i < targets.Count; ++i) {
				if (targets [i] == null)
					continue;

                waitCount += 1;
				// Each half uses integer division, so a first entry of 101 shows as 50 and then
				// 50.
				targets [i].DirectingDamage (damageList [i][0] / 2, target_states[i], true, () => { waitCount -= 1;});
			}
            yield return UtilBattle.CreateWaitForSeconds(0.1f); //攻撃と攻撃の間隔
            // The shake falls between the two halves, with a 0.1 second pause on each side.
            SingletonMonoBehaviour<BattleManager>.Instance.RootActionObj.shakeForDamage(0.5f);
            yield return UtilBattle.CreateWaitForSeconds(0.1f); //攻撃と攻撃の間隔

			for (int i = 0; i < targets.Count; ++i) {
				if (targets [i] == null)
					continue;
                waitCount += 1;
                targets [i].DirectingDamage(damageList [i][0] / 2, target_states[i], true, () => { waitCount -= 1;});
            }
		}
		#endregion
        
        while (0 < waitCount) {
            yield return null;
        }
        
        if (endCallback != null) {
			endCallback ();
		}
	}
	#endregion
	
			#region CutIn
	/// <summary>
	/// The end callback goes straight to the cut-in manager, so completion timing is decided there.
	/// </summary>
	public override void DirectingSkill (System.Collections.Generic.List<BattleChara> targets, uint skillId, BattleConfig.BattleSkillType skillType, System.Collections.Generic.List<long>[] damageList, uint[] target_states, System.Action endCallback=null) {
		Hashtable param = new Hashtable ();
		param.Add ("cardstand", m_CardStandSpr);
		param.Add ("charaIcon", this);
		param.Add ("targets", targets);
		param.Add ("skillType", skillType);
		param.Add ("skillName", m_CardData.Card.CardSkillName);
		param.Add ("damageList", damageList);
		param.Add ("target_states", target_states);
		param.Add ("skillEff", m_CardSkillEff);
        param.Add ("charaID", m_CardData.Chara.CharaId);
		SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerSkill, param, endCallback);
	}
	#endregion

	public StoryChara GetStoryChara () {
		return(m_Chara);
	}

	public int GetForm () {
		return(0);
	}

	public int GetFace () {
		return(1);
	}

	public Vector2 GetCharaEyePos () {
		// The eye position comes from the character data of the card, not from the scene object.
		var vect = new Vector2(m_CardData.Chara.EyePosX, m_CardData.Chara.EyePosY);
		return(vect);
	}

	//攻撃時のスタンド選択
	public void SetATkStandData (string name, ref int form, ref int face) {
			form = 0;
			face = 1;
	}

	/// <summary>
	/// Maps the card's attack kind to a sound number, with separate tables for critical and normal
	/// hits. For example, Slash02 gives 41 on a critical and 34 otherwise, and any kind not listed
	/// gives 0.
	/// </summary>
	public uint GetAtkSeNo (uint criticalType) {
		uint seNo = 0;

        if(criticalType == 1u){
            switch((CardMaster.AttackKind)m_CardData.Card.AttackType){
                case CardMaster.AttackKind.Slash01     : seNo =  40 ; break ;
                case CardMaster.AttackKind.Slash02     : seNo =  41 ; break ;
                case CardMaster.AttackKind.Slash03     : seNo =  42 ; break ;
                case CardMaster.AttackKind.Claw01      : seNo =  45 ;  break ;
                case CardMaster.AttackKind.Strike01    : seNo =  46 ;  break ;
                default : break ;
            }

        }else{
            switch((CardMaster.AttackKind)m_CardData.Card.AttackType){
                case CardMaster.AttackKind.Slash01     : seNo =  33 ; break ;
                case CardMaster.AttackKind.Slash02     : seNo =  34 ; break ;
                case CardMaster.AttackKind.Slash03     : seNo =  35 ; break ;
                case CardMaster.AttackKind.Claw01      : seNo =  38 ;  break ;
                case CardMaster.AttackKind.Strike01    : seNo =  39 ;  break ;
                default : break ;
            }
        }

		return(seNo);
	}
}
