/*
 * Player-side battle character built from a user card record and a story character object, which
 * hands card HP and sprites to the base BattleChara and stages attack, damage, heal-request and
 * skill presentations. Attacks, heals and skills are passed to the cut-in manager as Hashtables of
 * named parameters. Attack hits are tracked with a pending counter, and the end callback fires
 * only once every started presentation has reported back. Init must run first, because CharaId and
 * most directing methods read through the card record.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattlePlayer : BattleChara
{
    /// <summary>
    /// Story character object set by Init. It is scaled there, passed to cut-ins under the "chara"
    /// key and returned by GetStoryChara.
    /// </summary>
    StoryChara m_Chara;
    /// <summary>
    /// Reads through m_CardData, so it can only be used after Init has received a non-null record.
    /// </summary>
    public uint CharaId { get { return this.m_CardData.Chara.CharaId; } }

    /// <summary>
    /// Card record set by Init. Null marks an empty, hidden slot.
    /// </summary>
    UserCardRecord m_CardData;


    /// <summary>
    /// A non-null record gives an active character with the record's Hp and MaxHp, all effects,
    /// 0.75 scale, shown with its element icon. A null record gives an inactive, hidden character
    /// with zero HP and no effects. charaObj is stored in both cases.
    /// </summary>
    public void Init(
        UserCardRecord chara_data,
        StoryChara charaObj,
        Sprite charaSpr,
        Sprite charaThumSpr,
        GameObject atkEff,
        GameObject crtAtkEff,
        GameObject cardskillEff,
        Sprite cardStandSpr
    )
    {
        this.m_CardData = chara_data;
        this.m_Chara = charaObj;

        if (this.m_CardData != null)
        {
            // Scales X and Y by 0.75 and leaves Z at 1.
            this.m_Chara.transform.localScale = new Vector3(0.75f, 0.75f, 1.0f);

            base.Init(
                true,
                this.m_CardData.Hp,
                this.m_CardData.MaxHp,
                charaSpr,
                charaThumSpr,
                atkEff,
                crtAtkEff,
                cardStandSpr,
                cardskillEff
            );

            this.Show();
            this.SetElementIcon(chara_data.Card.ElementId);
        }
        else
        {
            // Empty slot: the sprites are still handed to the base, but all four effect slots are
            // null.
            base.Init(
                false,
                0,
                0,
                charaSpr,
                charaThumSpr,
                null,
                null,
                null,
                null
            );

            this.Hide();
        }
    }

    /// <summary>
    /// Keeps the coroutine handle in m_DirectingCorou so the running presentation can be referenced
    /// later.
    /// </summary>
    public override void DirectingAttack(List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, System.Action endCallback = null)
    {
        m_DirectingCorou = StartCoroutine(this._DirectingAttack(targets, damageList, target_states, criticalType, endCallback));
    }

    IEnumerator _DirectingAttack(List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, System.Action endCallback)
    {
        // Count of presentations still running. It is raised before each one starts and lowered in
        // its completion callback. The coroutine ends only once it is back to zero.
        int plessCnt = 0;
        Hashtable ht = new Hashtable
        {
            {
                "chara",
                this.m_Chara
            }
        };
        int window = 0;
        int id = 0;
        // The name argument is ignored, so form is always 0 and face is always 1.
        this.SetATkStandData(this.m_Chara.Chara_Name(), ref window, ref id);
        ht.Add("chara_form", window);
        ht.Add("chara_face", id);
        // Only criticalType 1 selects the critical effect. Every other value uses the normal
        // attack effect.
        if (criticalType == 1u)
        {
            ht.Add("atkEff", this.GetCrtAttackEffect());
        }
        else
        {
            ht.Add("atkEff", this.GetAttackEffect());
        }
        ht.Add("criticalType", criticalType);
        ht.Add("charaID", this.m_CardData.Chara.CharaId);
        uint atkSeNo = this.GetAtkSeNo(criticalType);
        ht.Add("atkSeNo", atkSeNo);
        // Counts the cut-in before starting it, so the final wait also covers the cut-in's own
        // completion.
        plessCnt++;
        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(
            BattleCutInManager.CutInType.PlayerAttack,
            ht,
            delegate
            {
                plessCnt--;
            });
        int i;
        // Type 0 lands one hit per target with the full first damage value after 0.5 seconds. Type
        // 1 splits it into two halves. Any other type starts the cut-in but applies no damage.
        if (criticalType == 0u)
        {
            yield return UtilBattle.CreateWaitForSeconds(0.5f);
            for (i = 0; i < targets.Count; i++)
            {
                // Null targets are skipped, but index i still selects damageList and
                // target_states, so both must line up with targets.
                if (!(targets[i] == null))
                {
                    plessCnt++;
                    targets[i].DirectingDamage(
                        damageList[i][0],
                        target_states[i],
                        true,
                        delegate
                        {
                            plessCnt = plessCnt - 1;
                        }
                    );
                }
            }
        }
        else if (criticalType == 1u)
        {
            yield return UtilBattle.CreateWaitForSeconds(0.5f);
            for (i = 0; i < targets.Count; i++)
            {
                if (!(targets[i] == null))
                {
                    plessCnt++;
                    targets[i].DirectingDamage(
                        damageList[i][0] / 2L,
                        target_states[i],
                        true,
                        delegate
                        {
                            plessCnt = plessCnt - 1;
                        }
                    );
                }
            }
            // Between the two halves: wait 0.1 s, shake the root action object for 0.5, then wait
            // 0.1 s more.
            yield return UtilBattle.CreateWaitForSeconds(0.1f);
            SingletonMonoBehaviour<BattleManager>.Instance.RootActionObj.shakeForDamage(0.5f);
            yield return UtilBattle.CreateWaitForSeconds(0.1f);
            int j;
            for (j = 0; j < targets.Count; j++)
            {
                if (!(targets[j] == null))
                {
                    plessCnt++;
                    targets[j].DirectingDamage(
                        damageList[j][0] / 2L,
                        target_states[j],
                        true,
                        delegate
                        {
                            plessCnt = plessCnt - 1;
                        }
                    );
                }
            }
        }
        // With the battle log active, plays the last-attack voice and slows GameClock.Scale to
        // 0.3. Nothing here restores the scale.
        if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.isActive)
        {
            UtilBattle.PlayVoice(BattleConfig.VoiceId.LastAttack, CharaId, null);
            GameClock.Scale = 0.3f;
        }
        // The do-while always yields at least one frame, even if every callback has already fired.
        do
        {
            yield return null;
        }
        while (plessCnt > 0);

        if (endCallback != null)
        {
            endCallback();
        }
    }

    /// <summary>
    /// Plays this character's damage voice before the base class handles the damage.
    /// </summary>
    public override void DirectingDamage(long damage, uint target_state, bool iconShakeFlag, System.Action endCallback)
    {
        UtilBattle.PlayVoice(BattleConfig.VoiceId.Damage, CharaId, null);
        base.DirectingDamage(damage, target_state, iconShakeFlag, endCallback);
    }

    /// <summary>
    /// Shows the heal glass effect for 0.5 s, then starts the heal cut-in with the request and
    /// callbacks. endCallback goes to the cut-in and is not called here. The glass effect turns off
    /// 1.5 s later, whatever state the cut-in is in.
    /// </summary>
    protected override IEnumerator _DirectingRequestHeal(Hashtable requestHash, System.Action<Hashtable, System.Action> APIHeal, System.Action rejectHealCallback, System.Action endCallback)
    {
        this.m_HealGlassEff.SetActive(true);
        yield return UtilBattle.CreateWaitForSeconds(0.5f);

        Hashtable hashtable = new Hashtable
        {
        {
            "chara",
            this.m_Chara
        },
        {
            "battle_chara",
            this
        },
        {
            "charaName",
            this.m_CardData.Chara.CharaName
        },
        {
            "requestHash",
            requestHash
        },
        {
            "APIHeal",
            APIHeal
        },
        {
            "rejectHealCallback",
           rejectHealCallback
        },
        {
            "charaID",
            this.m_CardData.Chara.CharaId
        }
        };
        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.Heal, hashtable, endCallback);
        yield return UtilBattle.CreateWaitForSeconds(1.5f);
        this.m_HealGlassEff.SetActive(false);
    }

    /// <summary>
    /// Bundles the skill's parameters, including the card stand sprite, skill effect and damage
    /// data, for the player-skill cut-in. No damage is applied in this method, and endCallback is
    /// forwarded unchanged.
    /// </summary>
    public override void DirectingSkill(List<BattleChara> targets, uint skillId, BattleConfig.BattleSkillType skillType, List<long>[] damageList, uint[] target_states, System.Action endCallback = null)
    {
        var paramList = new Hashtable
        {
            { "cardstand", m_CardStandSpr },
            { "charaIcon", this },
            { "targets", targets },
            { "skillType", skillType },
            { "skillName", m_CardData.Card.CardSkillName },
            { "damageList", damageList },
            { "target_states", target_states },
            { "skillEff", m_CardSkillEff },
            { "charaID", m_CardData.Chara.CharaId }
        };

        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerSkill, paramList, endCallback);
    }
    /// <summary>
    /// Also hides the heal glass effect, guarded by a null check, in case a heal request was
    /// interrupted.
    /// </summary>
    public override void StopDirecting()
    {
        base.StopDirecting();

        if (this.m_HealGlassEff != null)
            this.m_HealGlassEff.SetActive(false);
    }
    public StoryChara GetStoryChara()
    {
        return this.m_Chara;
    }
    /// <summary>
    /// Fixed values. SetATkStandData uses them for every attack cut-in.
    /// </summary>
    public int GetForm()
    {
        return 0;
    }
    public int GetFace()
    {
        return 1;
    }

    public CharacterMaster GetMstChara()
    {
        return this.m_CardData.Chara;
    }

    /// <summary>
    /// Eye position comes straight from the character master's EyePosX and EyePosY.
    /// </summary>
    public Vector2 GetCharaEyePos()
    {
        var value = new Vector2((float)this.m_CardData.Chara.EyePosX, (float)this.m_CardData.Chara.EyePosY);
        return value;
    }

    public void SetATkStandData(string name, ref int form, ref int face)
    {
        form = this.GetForm();
        face = this.GetFace();
    }

    /// <summary>
    /// Maps the card's attack kind to a sound-effect number, with separate tables for critical and
    /// normal hits. For example, Slash02 gives 41 when critical and 34 otherwise. An attack kind
    /// that is not listed returns 0.
    /// </summary>
    public uint GetAtkSeNo(uint criticalType)
    {
        uint atkSeNo = 0u;
        if (criticalType == 1u)
        {
            switch ((CardMaster.AttackKind)this.m_CardData.Card.AttackType)
            {
                case CardMaster.AttackKind.Slash01:
                    atkSeNo = 40u;
                    break;
                case CardMaster.AttackKind.Slash02:
                    atkSeNo = 41u;
                    break;
                case CardMaster.AttackKind.Slash03:
                    atkSeNo = 42u;
                    break;
                case CardMaster.AttackKind.Claw01:
                    atkSeNo = 45u;
                    break;
                case CardMaster.AttackKind.Strike01:
                    atkSeNo = 46u;
                    break;
            }
        }
        else
        {
            switch ((CardMaster.AttackKind)this.m_CardData.Card.AttackType)
            {
                case CardMaster.AttackKind.Slash01:
                    atkSeNo = 33u;
                    break;
                case CardMaster.AttackKind.Slash02:
                    atkSeNo = 34u;
                    break;
                case CardMaster.AttackKind.Slash03:
                    atkSeNo = 35u;
                    break;
                case CardMaster.AttackKind.Claw01:
                    atkSeNo = 38u;
                    break;
                case CardMaster.AttackKind.Strike01:
                    atkSeNo = 39u;
                    break;
            }
        }
        return atkSeNo;
    }
}
