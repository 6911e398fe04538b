/*
 * Start runs as a coroutine that builds the status screen for one card. It looks up master data
 * from m_MstCardId, and when m_CardStatus is set it creates the zoom sidebar, card view, lock
 * icon, zoom cover and tap guard under the front UI root, then fills the level, stat, skill,
 * experience and personal-map labels. Whether or not card data exists, it then picks which form
 * the evolution button switches between and sets the read-only and lock/remove switch state. It
 * raises OnSetCardStatus last, so listeners run on a filled screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// カードのステータスメニュー
/// </summary>
public partial class CardStatus : BaseMenu
{
	/// <summary>
	/// 生成時実行処理
	/// </summary>
	/// <returns>コルーチン</returns>
	public IEnumerator Start()
	{
		// マスターデータ取り出し
		CardMaster cardMaster = null;
		// A zero id skips the lookup and leaves cardMaster null, which also skips the skill name,
		// experience gauge and both evolution branches below.
		if (m_MstCardId != 0)
		{
			// The master table is keyed by the id's decimal text.
			cardMaster = MasterTable<CardMaster>.Find(m_MstCardId.ToString());
		}

		// カードステータス情報を表示するカードのデータがなければ以降の処理はしない
		if (m_CardStatus != null)
		{
			// カードの拡大表示用メニュー、カード用オブジェクト、カード情報用オブジェクトを生成する
			m_CardZoomSideBar = Instantiate(m_PrefabZoomSideBar) as GameObject;
			// Passing false keeps the prefab's local transform values relative to the front root.
			m_CardZoomSideBar.transform.SetParent(CommonUI.GetFrontRoot(), false);
			// The sidebar stays hidden until the card is zoomed.
			m_CardZoomSideBar.SetActive(false);

			GameObject cardInfoObject = Instantiate(m_PrefabCardInfo) as GameObject;
			if(cardInfoObject.GetComponent<CardInfo>() != null )
			{
				m_CardInfo = cardInfoObject.GetComponent<CardInfo>();
			}
			
			m_SkillObj.transform.localPosition = SKILL_OBJ_POS;
			m_CardInfo.transform.SetParent(CommonUI.GetFrontRoot(), false);
			m_CardInfo.transform.localPosition = CARDINFO_OBJ_POS;
			m_CardInfo.transform.localScale = CARDINFO_OBJ_SCALE;
			// The card view's mover is cached for later use by the menu.
			m_CardObjectMove = m_CardInfo.GetUtilObjectMove;
			
			// カード本体
			if (m_CardInfo != null)
			{
				// Waiting here means the card view has finished its setup before its click
				// callback and the lock icon are added.
				yield return m_CardInfo.InitSetCoroutine(m_MstCardId, m_CardStatus.m_AwakeFlag);
			}
			// Tapping the card opens the zoom view.
			m_CardInfo.SetClickCallback(info => { OnCardZoom(); });
			
			// カードにつける鍵の調整
			{
				m_CardLockIcon = Instantiate(m_PrefabCardLockIcon) as GameObject;
				m_CardLockIcon.transform.SetParent(CommonUI.GetFrontRoot(), false);
				m_CardLockIcon.transform.localPosition = CARDINFO_LOCK_ICON_OBJ_POS;
				m_CardLockIcon.transform.localScale = Vector3.one;
			}

			// カード拡大用カバーとタップガード
			m_CardZoomCover = Instantiate(m_PrefabZoomCover) as GameObject;
			// Unlike the other objects, true keeps the cover's world position when it is
			// reparented.
			m_CardZoomCover.transform.SetParent(CommonUI.GetFrontRoot(), true);
			m_CardZoomCover.SetActive(false);

			m_CardZoomTapGuard=Instantiate(m_PrefabCardZoomTapGuard) as GameObject;
			m_CardZoomTapGuard.transform.SetParent(CommonUI.GetFrontRoot(), false);
			m_CardZoomTapGuard.GetComponent<UnityEngine.UI.Button>().onClick
				.AddListener(OnZoomChangeState);
			// The guard starts active, and each click on it calls OnZoomChangeState.
			m_CardZoomTapGuard.SetActive(true);

			// 各ラベル設定
			// レベル
			m_LevelLbl.text = string.Format("最大LV"
				,m_CardStatus.GetLevel()
				,m_CardStatus.GetMaxLevel());
			
			// 限界突破
			m_LimitBreakLbl.text = string.Format("最大ステータス値"
				,m_CardStatus.GetLimitBreakNum());
			m_LimitBreakMaxLbl.text = m_CardStatus.m_MaxCardLb.ToString();


			// ステータス
			// HP
			m_HpLbl.text = m_CardStatus.m_BaseHp.ToString();

			// 攻撃
			m_AtkLbl.text = m_CardStatus.m_BaseAtk.ToString();

			// 防御
			m_DeffenceLbl.text = m_CardStatus.m_BaseDefence.ToString();

			// 素早さ
			m_SpeedLbl.text = m_CardStatus.m_BaseQuick.ToString();

			// スキル
			{
				// スキル名（マスターデータより）
				if(cardMaster != null)
				{
					m_SkillNameLbl.text = cardMaster.GetCardSkillName();

					// スキルレベル表記
					string expGaugeValue = string.Empty;

					// needExp is the experience threshold of the current level at this card's
					// rarity.
					uint needExp = UserSession.CalcNeedExp((uint)m_CardStatus.GetLevel(),
						(uint)cardMaster.GetCardRare());

					uint consumedAmount = 0;

					uint maxNeedExp = 1;
					uint thisElapsedExp = 0;

					if(m_CardStatus.GetLevel() == m_CardStatus.GetMaxLevel())
					{
						// At max level the gauge shows progress inside the last level. With
						// thresholds of 900 for level-1 and 1000 for the current level and an exp
						// of 950, the gauge reads 50 of 100.
						consumedAmount = UserSession.CalcNeedExp((uint)(m_CardStatus.GetLevel() - 1),
							(uint)cardMaster.GetCardRare());

						maxNeedExp = needExp - consumedAmount;

						thisElapsedExp = (uint)m_CardStatus.GetExp() - consumedAmount;

						expGaugeValue = string.Format("スキルレベル"
													 , thisElapsedExp.ToString("N0")
													 , "MAX");

					}
					else
					{
						// Below max level the span runs from the current threshold to the next
						// one. With thresholds of 1000 and 1500 and an exp of 1200, the gauge
						// reads 200 of 500.
						consumedAmount = UserSession.CalcNeedExp((uint)(m_CardStatus.GetLevel() + 1),
							(uint)cardMaster.GetCardRare());

						maxNeedExp = consumedAmount - needExp;

						thisElapsedExp = (uint)m_CardStatus.GetExp() - needExp;

						expGaugeValue = string.Format("スキルレベル/{1}でスキルレベルが上がります。"
						                             , thisElapsedExp.ToString("N0")
						                             , maxNeedExp.ToString("N0"));

					}



					// スキルレベルゲージ
					m_ExpGauge.Init(thisElapsedExp,maxNeedExp);

					// スキルレベルゲージ内の値
					m_ExpGaugeValueLbl.text = expGaugeValue;
				}
			
				// スキル内容所
				m_SkillContentLbl.text = m_CardStatus.GetSkillInfo();
				
				// スキルの内容量により表示位置を調整
				if (string.IsNullOrEmpty(m_CardStatus.GetSpecialSkillInfo()))
				{
					// 専用スキルオブジェクトを非アクティブに
					m_SpecialSkillObj.SetActive(false);
					
					var poa_ObjPos = m_SkillObj.transform.localPosition;
					// When the skill text needs more height than its rect, the block moves down
					// 1510 rather than 1550.
					if (m_SkillContentLbl.preferredHeight > m_SkillContentLbl.rectTransform.sizeDelta.y)
					{
						poa_ObjPos.y -= 1510;
					}
					else
					{
						poa_ObjPos.y -= 1550;
					}

					m_SkillObj.transform.localPosition = poa_ObjPos;
				}
				else
				{
					// 専用スキル設定
					m_SpecialSkillObj.SetActive(true);
					m_SpecialSkillContentLbl.text = m_CardStatus.GetSpecialSkillInfo();
					
					// スキルが幅を超える場合は3行になるので位置を修正
					if (m_SkillContentLbl.preferredHeight < m_SkillContentLbl.rectTransform.sizeDelta.y)
					{
						// With a special skill shown, the block moves down 2400 only when the
						// skill text fits its rect.
						var poa_ObjPos = m_SkillObj.transform.localPosition;
						poa_ObjPos.y -= 2400;
						m_SkillObj.transform.localPosition = poa_ObjPos;
					}
				}
			}

			// パーソナルマップ表示
			var personalMapNames = new List<string>();
			// Each name goes to the label at the same index, so m_PersonalmapNameLbls needs at
			// least as many entries as there are names.
			personalMapNames = UserSession.GetPersonalMapNames(m_CardStatus.GetMasterCardId());
			for(int cnt = 0; cnt < personalMapNames.Count; cnt++)
			{
				m_PersonalmapNameLbls[cnt].text = personalMapNames[cnt];
			}

			// The map is set only when personality ids exist. Otherwise it is left as it was.
			if (!CollectionUtil.IsNullOrEmpty<int>(m_CardStatus.PersonalityIds))
			{
				var persPosArr = new List<Vector2>();
				persPosArr = UserSession.GetPersonalMapPositions(m_CardStatus.PersonalityIds);
				m_PersonalMap.SetToEditor(persPosArr);
			}

			// 評価値
			int personalMapValue = Mathf.FloorToInt(m_CardStatus.TotalEvaluationValue / 1348f * 1316f);
			// The total is scaled by 1316/1348 and floored, so 674 shows as 658.
			m_PersonalMapValLbl.text = string.Format("賢さ正解率{0}%", personalMapValue);

			// カードロック調整
			{
				// ロックフラグが立っていれば
				CardLockSet(m_CardStatus.GetIsLockedRaw3());
			}
		}

		// 各種ボタン調整
		// 進化ボタン関連
		{
			// For EvolutionType 1 the current id is the evolved form, and the base id comes from
			// dropping its first digit: 21005 gives 1005.
			if (cardMaster != null && cardMaster.EvolutionType == 1)
			{
				m_AfterEvolvedCardId = m_MstCardId;
				m_BeforeEvolvedCardId = uint.Parse(m_MstCardId.ToString().Substring(1));

				// 「最終進化」ボタン
				m_EvolutionChangeBtn.SetActive(true);

				// 最終形態変更フラグ/カードIDセット
				EvolvedChangeBtnSet(true);
			}
			else if(cardMaster != null && m_HaveEvolutionFlg)
			{
				// Otherwise the master's EvolutionCardId is the target and the current id is the
				// base.
				m_AfterEvolvedCardId = cardMaster.EvolutionCardId;
				m_BeforeEvolvedCardId = m_MstCardId;

				m_EvolutionChangeBtn.SetActive(true);

				// 最終形態変更フラグ/カードIDセット
				EvolvedChangeBtnSet(false);
			}
			else
			{
				// 進化しないカードは選択ボタンか非表示
				m_EvolutionChangeBtn.SetActive(false);
			}
		}

		//ステータス表示押下可能状態かどうか
		bool isReadOnly = m_CardStatus != null && m_CardStatus.m_IsFriendUser != 0;
		//表示制御にフラグを渡す
		m_StatusDispSwitch.IsReadOnly = (isReadOnly);

		// カードのストーリーボタンの調整
		m_CardStoryButton.SetActive( m_MstCardId != 0 && cardMaster.GetCardRare() > 1);

		// カードのロックと削除の切り替えボタン
		if (isReadOnly)
		{
			// In read-only mode the switch always shows in the album, and elsewhere it shows only
			// when the target user matches the current session.
			if (m_IsAlbam)
			{
				m_LockOrRemoveSwitch.gameObject.SetActive(true);
			}
			else
			{
				m_LockOrRemoveSwitch.gameObject.SetActive(m_TargetUserId == UserSession.CurrentSession);
			}
		}
		else
		{
			// 条件を満たさない場合、ボタンを表示しない
			m_LockOrRemoveSwitch.gameObject.SetActive(false);
		}

		// The event is skipped when nothing is subscribed.
		if (OnSetCardStatus != null)
		{
			OnSetCardStatus();
		}
	}
}
