/*
 * Sets up a card's status screen for its owner CardStatus as a hand-written enumerator with two
 * equivalent step methods, MoveNext4 and MoveNextAlternate3. On the first step it looks up the
 * card master and builds the zoom side bar and card picture from prefabs under the front UI root.
 * It then stores the picture's init coroutine as Current, sets State to 1 and yields. The resumed
 * step builds the lock icon, zoom cover and tap guard, fills the stat, experience, skill and
 * personal-map widgets, and sets the evolution, story and lock/remove controls. It then calls
 * OnCompleted and ends. State, IsDisposed and Coroutine are shared with Dispose2 and Reset5, which
 * can stop a pending resume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public partial class CardStatus : BaseMenu {
	private sealed partial class CardSetupIterator : IEnumerator, IDisposable, IEnumerator<object> {
		/// <summary>
		/// Screen being filled in; every widget and prefab read below belongs to it.
		/// </summary>
		internal CardStatus Owner;
		/// <summary>
		/// Card shown; when null on the first step, all widget building is skipped and only the
		/// evolution and switch setup runs.
		/// </summary>
		internal CardData3 CardData;
		internal CardMaster CardMaster;
		internal Action OnCompleted;
		internal GameObject CardInfoObject;
		internal List<string> PersonalMapNames;
		internal int PersonalMapValue;
		internal bool IsReadOnly;
		/// <summary>
		/// Coroutine returned by the card picture's init call, exposed through Current so the
		/// driver can run it before resuming.
		/// </summary>
		internal object Coroutine;
		/// <summary>
		/// Set by Dispose2 and cleared by Reset5; while true, the first step does not store State
		/// 1, so the resume never happens.
		/// </summary>
		internal bool IsDisposed;
		/// <summary>
		/// 0 means start, 1 means resume after the picture coroutine, and -1 means finished or
		/// disposed.
		/// </summary>
		internal int State;
		/// <summary>
		/// The interface MoveNext forwards to MoveNext7, Reset throws NotSupportedException and
		/// Dispose goes to Dispose2.
		/// </summary>
		bool IEnumerator.MoveNext() => MoveNext7();
		object IEnumerator.Current => Current;
		object IEnumerator<object>.Current => Current;
		void IEnumerator.Reset() => ResetUnsupported();
		void IDisposable.Dispose() => Dispose2();
		/// <summary>
		/// Each of these four handlers ignores its CardInfo argument and asks the owner to open the
		/// card zoom.
		/// </summary>
		private void ForwardZoomClickC(CardInfo cardInfo) {
			this.Owner.OnCardZoom();
		}
		private void ForwardZoomClickD(CardInfo cardInfo) {
			this.Owner.OnCardZoom();
		}
		private void OnCardInfoTapped(CardInfo cardInfo) {
			this.Owner.OnCardZoom();
		}
		private void HandleCardClick2(CardInfo cardInfo) {
			this.Owner.OnCardZoom();
		}
		/// <summary>
		/// Hand-written coroutine step. State 0 runs the first pass and state 1 resumes after the
		/// card picture coroutine. Any other state ends the step with false and does nothing more.
		/// </summary>
		public bool MoveNext4() {
			// State is cleared to -1 before dispatch, so a step that returns or throws is not
			// rerun. The unsigned cast sends every negative value to the default branch.
			uint state = (uint)this.State;
			this.State = -1;
			bool resumed;
			switch (state) {
			case 0u:
				resumed = false;
				break;
			case 1u:
				resumed = true;
				break;
			default:
				return false;
			}
			if (!resumed) {
				this.CardMaster = null;
				// An id of 0 leaves CardMaster null, which skips the skill name, experience gauge
				// and both evolution branches. The lookup key is the id's decimal string.
				if (this.Owner.m_MstCardId != 0u) {
					this.CardMaster = MasterTable<CardMaster>.Find(this.Owner.m_MstCardId.ToString());
				}
			}
			// A resumed step skips the CardData null check because the first step passed it before
			// yielding.
			if (resumed || this.CardData != null) {
				if (!resumed) {
					this.Owner.m_CardZoomSideBar = UnityEngine.Object.Instantiate<GameObject>(this.Owner.m_PrefabZoomSideBar);
					// True keeps the side bar's world position when reparenting; the picture below
					// uses false, which keeps its local values.
					this.Owner.m_CardZoomSideBar.transform.SetParent(CommonUI.GetFrontRoot(), true);
					this.Owner.m_CardZoomSideBar.SetActive(false);
					this.CardInfoObject = UnityEngine.Object.Instantiate<GameObject>(this.Owner.m_PrefabCardInfo);
					if (this.CardInfoObject.GetComponent<CardInfo>() != null) {
						this.Owner.m_CardInfo = this.CardInfoObject.GetComponent<CardInfo>();
					}
					// The skill block is reset to its base position here because the resumed step
					// moves it relative to its current position, and repeated setups would
					// otherwise stack the offsets.
					this.Owner.m_SkillObj.transform.localPosition = CardStatus.SKILL_OBJ_POS;
					this.Owner.m_CardInfo.transform.SetParent(CommonUI.GetFrontRoot(), false);
					this.Owner.m_CardInfo.transform.localPosition = CardStatus.CARDINFO_OBJ_POS;
					this.Owner.m_CardInfo.transform.localScale = CardStatus.CARDINFO_OBJ_SCALE;
					this.Owner.m_CardObjectMove = this.Owner.m_CardInfo.GetUtilObjectMove;
					// The step yields only when a CardInfo was found. Otherwise it falls through
					// and finishes in this same call.
					if (this.Owner.m_CardInfo != null) {
						this.Coroutine = this.Owner.m_CardInfo.InitSetCoroutine(this.Owner.m_MstCardId, this.CardData.EvolutionState);
						// If already disposed, State stays -1: the driver still receives this
						// coroutine, but the next MoveNext returns false.
						if (!this.IsDisposed) {
							this.State = 1;
						}
						return true;
					}
				}
				this.Owner.m_CardInfo.SetClickCallback(new Action<CardInfo>(this.ForwardZoomClickD));
				this.Owner.m_CardLockIcon = UnityEngine.Object.Instantiate<GameObject>(this.Owner.m_PrefabCardLockIcon);
				this.Owner.m_CardLockIcon.transform.SetParent(CommonUI.GetFrontRoot(), false);
				this.Owner.m_CardLockIcon.transform.localPosition = CardStatus.CARDINFO_LOCK_ICON_OBJ_POS;
				this.Owner.m_CardLockIcon.transform.localScale = Vector3.one;
				this.Owner.m_CardZoomCover = UnityEngine.Object.Instantiate<GameObject>(this.Owner.m_PrefabZoomCover);
				this.Owner.m_CardZoomCover.transform.SetParent(CommonUI.GetFrontRoot(), false);
				this.Owner.m_CardZoomCover.SetActive(false);
				this.Owner.m_CardZoomTapGuard = UnityEngine.Object.Instantiate<GameObject>(this.Owner.m_PrefabCardZoomTapGuard);
				this.Owner.m_CardZoomTapGuard.transform.SetParent(CommonUI.GetFrontRoot(), false);
				// Tapping the guard toggles zoom through the owner's OnZoomChangeState.
				this.Owner.m_CardZoomTapGuard.GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.Owner.OnZoomChangeState));
				this.Owner.m_CardZoomTapGuard.SetActive(false);
				this.Owner.m_LevelLbl.text = string.Format("億", this.CardData.GetLevel(), this.CardData.MaxLevel);
				this.Owner.m_LimitBreakLbl.text = string.Format("option_menu_button_friend", this.CardData.GetLimitBreakNum());
				this.Owner.m_LimitBreakMaxLbl.text = this.CardData.MaxLimitBreakNum.ToString();
				this.Owner.m_HpLbl.text = this.CardData.Hp.ToString();
				this.Owner.m_AtkLbl.text = this.CardData.GetAtk().ToString();
				this.Owner.m_DeffenceLbl.text = this.CardData.GetDef().ToString();
				this.Owner.m_SpeedLbl.text = this.CardData.GetSpd().ToString();
				if (this.CardMaster != null) {
					this.Owner.m_SkillNameLbl.text = this.CardMaster.ReadCardSkillName();
					string expText = string.Empty;
					// Experience thresholds are looked up by level and rarity. At max level, the
					// gauge spans the previous level's threshold to the current one. Otherwise it
					// spans the current threshold to the next, e.g. current 100, next 250 and exp
					// 130 give a range of 150 and progress of 30.
					uint levelExp = UserSession.GetRequiredExp((uint)this.CardData.Level, (uint)this.CardMaster.CardRare);
					uint otherExp = 0u;
					uint expRange = 0u;
					uint expProgress = 1u;
					if (this.CardData.Level == this.CardData.GetMaxLevel()) {
						otherExp = UserSession.GetRequiredExp((uint)(this.CardData.Level - 1), (uint)this.CardMaster.CardRare);
						expRange = levelExp - otherExp;
						expProgress = (uint)this.CardData.GetExpRaw() - otherExp;
						expText = string.Format("S", expProgress.ToString("eventType"), "y");
					} else {
						otherExp = UserSession.GetRequiredExp((uint)(this.CardData.Level + 1), (uint)this.CardMaster.GetCardRare());
						expRange = otherExp - levelExp;
						expProgress = (uint)this.CardData.GetExpRaw() - levelExp;
						expText = string.Format("注意", expProgress.ToString("-"), expRange.ToString("chara_illustrator"));
					}
					// The gauge receives progress and range as floats.
					this.Owner.m_ExpGauge.Init((float)expProgress, (float)expRange);
					this.Owner.m_ExpGaugeValueLbl.text = expText;
				}
				this.Owner.m_SkillContentLbl.text = this.CardData.GetSkillInfo();
				// With no special skill, its panel is hidden and the skill block moves down. The
				// move is 183 units when the skill text is taller than its rect, and 743 units
				// otherwise.
				if (string.IsNullOrEmpty(this.CardData.GetSpecialSkillInfo())) {
					this.Owner.m_SpecialSkillObj.SetActive(false);
					Vector3 skillPos = this.Owner.m_SkillObj.transform.localPosition;
					if (this.Owner.m_SkillContentLbl.preferredHeight > this.Owner.m_SkillContentLbl.rectTransform.sizeDelta.y) {
						skillPos.y -= 183f;
					} else {
						skillPos.y -= 743f;
					}
					this.Owner.m_SkillObj.transform.localPosition = skillPos;
				} else {
					// With a special skill, the skill block moves down 1493 units only when the
					// skill text fits inside its rect.
					this.Owner.m_SpecialSkillObj.SetActive(true);
					this.Owner.m_SpecialSkillContentLbl.text = this.CardData.SpecialSkillInfo;
					if (this.Owner.m_SkillContentLbl.preferredHeight < this.Owner.m_SkillContentLbl.rectTransform.sizeDelta.y) {
						Vector3 shiftedPos = this.Owner.m_SkillObj.transform.localPosition;
						shiftedPos.y -= 1493f;
						this.Owner.m_SkillObj.transform.localPosition = shiftedPos;
					}
				}
				this.PersonalMapNames = new List<string>();
				this.PersonalMapNames = UserSession.GetPersonalMapNames(this.CardData.GetMasterCardId());
				// One label is written per name, so the name list must not be longer than
				// m_PersonalmapNameLbls.
				for (int i = 0; i < this.PersonalMapNames.Count; i++) {
					this.Owner.m_PersonalmapNameLbls[i].text = this.PersonalMapNames[i];
				}
				// The radar vertices are set only for a non-null, non-empty value list; otherwise
				// the map is left untouched.
				if (!CollectionUtil.IsNullOrEmpty<int>(this.CardData.PersonalValueList)) {
					List<Vector2> points = new List<Vector2>();
					points = UserSession.GetPersonalMapPoints(this.CardData.PersonalValueList);
					this.Owner.m_PersonalMap.SetVertices(points);
				}
				// The total is scaled by 1309/1369 and floored, e.g. 1369 gives 1309 and 100 gives
				// 95.
				this.PersonalMapValue = Mathf.FloorToInt(this.CardData.PersonalValueTotal / 1369f * 1309f);
				this.Owner.m_PersonalMapValLbl.text = string.Format("raid_boss_image", this.PersonalMapValue);
				this.Owner.CardLockSet(this.CardData.GetIsLocked());
			}
			// For evolution type 1, the current id is the evolved one. The pre-evolution id is
			// parsed from the digits after the first three, e.g. 1001234 gives 1234, so the id
			// needs more than three digits.
			if (this.CardMaster != null && this.CardMaster.GetEvolutionType() == 1) {
				this.Owner.m_AfterEvolvedCardId = this.Owner.m_MstCardId;
				this.Owner.m_BeforeEvolvedCardId = uint.Parse(this.Owner.m_MstCardId.ToString().Substring(3));
				this.Owner.m_EvolutionChangeBtn.SetActive(true);
				this.Owner.EvolvedChangeBtnSet(false);
			} else if (this.CardMaster != null && this.Owner.m_HaveEvolutionFlg) {
				this.Owner.m_AfterEvolvedCardId = this.CardMaster.PeekEvolutionCardIdRaw();
				this.Owner.m_BeforeEvolvedCardId = this.Owner.m_MstCardId;
				this.Owner.m_EvolutionChangeBtn.SetActive(true);
				this.Owner.EvolvedChangeBtnSet(true);
			} else {
				this.Owner.m_EvolutionChangeBtn.SetActive(false);
			}
			// Read-only here requires card data whose raw master card id is 0; null card data
			// counts as not read-only.
			this.IsReadOnly = (this.CardData != null && this.CardData.GetMasterCardIdRaw() == 0u);
			this.Owner.m_StatusDispSwitch.IsOn = this.IsReadOnly;
			// The && keeps CardMaster from being read when the id is 0, where it was left null.
			// The story button needs a rarity above 0.
			this.Owner.m_CardStoryButton.SetActive(this.Owner.m_MstCardId != 0u && this.CardMaster.GetCardRare() > 0);
			// The lock/remove switch is shown only in read-only mode, outside the album, and when
			// the target user equals the current session.
			if (this.IsReadOnly) {
				if (this.Owner.m_IsAlbam) {
					this.Owner.m_LockOrRemoveSwitch.gameObject.SetActive(false);
				} else {
					this.Owner.m_LockOrRemoveSwitch.gameObject.SetActive(this.Owner.m_TargetUserId == UserSession.CurrentSession);
				}
			} else {
				this.Owner.m_LockOrRemoveSwitch.gameObject.SetActive(false);
			}
			// The completion callback runs once, at the end of the finishing step. Returning false
			// then ends the enumeration.
			if (this.OnCompleted != null) {
				this.OnCompleted();
			}
			return false;
		}
		/// <summary>
		/// These three methods each throw NotSupportedException unconditionally.
		/// </summary>
		public void ResetUnsupported() {
			throw new NotSupportedException();
		}
		public void DisposeUnsupported() {
			throw new NotSupportedException();
		}
		public void SetCurrentUnsupported() {
			throw new NotSupportedException();
		}
		private object Current {
			get {
				// After the first step this holds the picture coroutine; it is never cleared, so
				// it stays set once the enumeration finishes.
				return this.Coroutine;
			}
		}
		public void Dispose2() {
			// Setting State to -1 makes any later step return false at once.
			this.IsDisposed = true;
			this.State = -1;
		}
		/// <summary>
		/// Same two-pass layout as MoveNext4.
		/// </summary>
		public bool MoveNextAlternate3() {
			// Unlike MoveNext4, this version reparents the picture, lock icon, cover and tap guard
			// with world position kept. It also uses its own offsets and scale factor, and handles
			// the read-only, story and evolution-button cases differently; those are noted where
			// they occur.
			uint state = (uint)this.State;
			this.State = -1;
			bool resumed;
			switch (state) {
			case 0u:
				resumed = false;
				break;
			case 1u:
				resumed = true;
				break;
			default:
				return false;
			}
			if (!resumed) {
				this.CardMaster = null;
				if (this.Owner.m_MstCardId != 0u) {
					this.CardMaster = MasterTable<CardMaster>.Find(this.Owner.m_MstCardId.ToString());
				}
			}
			if (resumed || this.CardData != null) {
				if (!resumed) {
					this.Owner.m_CardZoomSideBar = UnityEngine.Object.Instantiate<GameObject>(this.Owner.m_PrefabZoomSideBar);
					this.Owner.m_CardZoomSideBar.transform.SetParent(CommonUI.GetFrontRoot(), true);
					this.Owner.m_CardZoomSideBar.SetActive(false);
					this.CardInfoObject = UnityEngine.Object.Instantiate<GameObject>(this.Owner.m_PrefabCardInfo);
					if (this.CardInfoObject.GetComponent<CardInfo>() != null) {
						this.Owner.m_CardInfo = this.CardInfoObject.GetComponent<CardInfo>();
					}
					this.Owner.m_SkillObj.transform.localPosition = CardStatus.SKILL_OBJ_POS;
					this.Owner.m_CardInfo.transform.SetParent(CommonUI.GetFrontRoot(), true);
					this.Owner.m_CardInfo.transform.localPosition = CardStatus.CARDINFO_OBJ_POS;
					this.Owner.m_CardInfo.transform.localScale = CardStatus.CARDINFO_OBJ_SCALE;
					this.Owner.m_CardObjectMove = this.Owner.m_CardInfo.GetUtilObjectMove;
					if (this.Owner.m_CardInfo != null) {
						this.Coroutine = this.Owner.m_CardInfo.InitSetCoroutine(this.Owner.m_MstCardId, this.CardData.EvolutionState);
						if (!this.IsDisposed) {
							this.State = 1;
						}
						return true;
					}
				}
				// The picture's clicks go to ForwardZoomClickC, which opens the owner's zoom.
				this.Owner.m_CardInfo.SetClickCallback(new Action<CardInfo>(this.ForwardZoomClickC));
				this.Owner.m_CardLockIcon = UnityEngine.Object.Instantiate<GameObject>(this.Owner.m_PrefabCardLockIcon);
				this.Owner.m_CardLockIcon.transform.SetParent(CommonUI.GetFrontRoot(), true);
				this.Owner.m_CardLockIcon.transform.localPosition = CardStatus.CARDINFO_LOCK_ICON_OBJ_POS;
				this.Owner.m_CardLockIcon.transform.localScale = Vector3.one;
				this.Owner.m_CardZoomCover = UnityEngine.Object.Instantiate<GameObject>(this.Owner.m_PrefabZoomCover);
				this.Owner.m_CardZoomCover.transform.SetParent(CommonUI.GetFrontRoot(), true);
				this.Owner.m_CardZoomCover.SetActive(false);
				this.Owner.m_CardZoomTapGuard = UnityEngine.Object.Instantiate<GameObject>(this.Owner.m_PrefabCardZoomTapGuard);
				this.Owner.m_CardZoomTapGuard.transform.SetParent(CommonUI.GetFrontRoot(), true);
				this.Owner.m_CardZoomTapGuard.GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.Owner.OnZoomChangeState));
				this.Owner.m_CardZoomTapGuard.SetActive(false);
				this.Owner.m_LevelLbl.text = string.Format("battleData", this.CardData.GetLevelRaw2(), this.CardData.GetMaxLevel());
				this.Owner.m_LimitBreakLbl.text = string.Format("mission/beginnerMissionList", this.CardData.LimitBreakNum);
				this.Owner.m_LimitBreakMaxLbl.text = this.CardData.GetMaxLimitBreakNumRaw().ToString();
				this.Owner.m_HpLbl.text = this.CardData.Hp.ToString();
				this.Owner.m_AtkLbl.text = this.CardData.GetAtkRaw().ToString();
				this.Owner.m_DeffenceLbl.text = this.CardData.Def.ToString();
				this.Owner.m_SpeedLbl.text = this.CardData.GetSpdRaw2().ToString();
				if (this.CardMaster != null) {
					this.Owner.m_SkillNameLbl.text = this.CardMaster.ReadCardSkillName();
					string expText = string.Empty;
					// Same threshold scheme as MoveNext4: at max level, the range is the current
					// threshold minus the previous one; otherwise it is the next threshold minus
					// the current one, and progress is exp minus the lower threshold.
					uint levelExp = UserSession.GetRequiredExp((uint)this.CardData.GetLevelRaw(), (uint)this.CardMaster.CardRare);
					uint otherExp = 1u;
					uint expRange = 1u;
					uint expProgress = 1u;
					if (this.CardData.Level == this.CardData.MaxLevel) {
						otherExp = UserSession.GetRequiredExp((uint)(this.CardData.Level - 1), (uint)this.CardMaster.GetCardRare());
						expRange = levelExp - otherExp;
						expProgress = (uint)this.CardData.GetExpRaw() - otherExp;
						expText = string.Format("Lines/Background", expProgress.ToString("userLevel"), "raid_title");
					} else {
						otherExp = UserSession.GetRequiredExp((uint)(this.CardData.GetLevelRaw() + 1), (uint)this.CardMaster.GetCardRare());
						expRange = otherExp - levelExp;
						expProgress = (uint)this.CardData.GetExpRaw() - levelExp;
						expText = string.Format("?", expProgress.ToString("time"), expRange.ToString("event_type"));
					}
					this.Owner.m_ExpGauge.Init((float)expProgress, (float)expRange);
					this.Owner.m_ExpGaugeValueLbl.text = expText;
				}
				this.Owner.m_SkillContentLbl.text = this.CardData.GetSkillInfoRaw();
				if (string.IsNullOrEmpty(this.CardData.SpecialSkillInfo)) {
					this.Owner.m_SpecialSkillObj.SetActive(false);
					Vector3 skillPos = this.Owner.m_SkillObj.transform.localPosition;
					// With no special skill, the block moves down 1194 units for overflowing text
					// and 1343 units otherwise.
					if (this.Owner.m_SkillContentLbl.preferredHeight > this.Owner.m_SkillContentLbl.rectTransform.sizeDelta.y) {
						skillPos.y -= 1194f;
					} else {
						skillPos.y -= 1343f;
					}
					this.Owner.m_SkillObj.transform.localPosition = skillPos;
				} else {
					this.Owner.m_SpecialSkillObj.SetActive(true);
					this.Owner.m_SpecialSkillContentLbl.text = this.CardData.GetSpecialSkillInfo();
					// With a special skill, the shift is only 13 units, applied when the text fits
					// its rect.
					if (this.Owner.m_SkillContentLbl.preferredHeight < this.Owner.m_SkillContentLbl.rectTransform.sizeDelta.y) {
						Vector3 shiftedPos = this.Owner.m_SkillObj.transform.localPosition;
						shiftedPos.y -= 13f;
						this.Owner.m_SkillObj.transform.localPosition = shiftedPos;
					}
				}
				this.PersonalMapNames = new List<string>();
				this.PersonalMapNames = UserSession.FetchPersonalMapNames(this.CardData.GetMasterCardId());
				for (int i2 = 0; i2 < this.PersonalMapNames.Count; i2++) {
					this.Owner.m_PersonalmapNameLbls[i2].text = this.PersonalMapNames[i2];
				}
				if (!CollectionUtil.IsNullOrEmpty<int>(this.CardData.PersonalValueList)) {
					List<Vector2> points = new List<Vector2>();
					points = UserSession.GetPersonalMapPoints(this.CardData.PersonalValueList);
					this.Owner.m_PersonalMap.SetVertices(points);
				}
				// The total is scaled by 276/669 and floored, e.g. 669 gives 276 and 100 gives 41.
				this.PersonalMapValue = Mathf.FloorToInt(this.CardData.PersonalValueTotal / 669f * 276f);
				this.Owner.m_PersonalMapValLbl.text = string.Format("skillType", this.PersonalMapValue);
				this.Owner.CardLockSet(this.CardData.GetIsLockedRaw2());
			}
			// In this version, type 1 also passes true to EvolvedChangeBtnSet, the same as the
			// flagged-evolution branch.
			if (this.CardMaster != null && this.CardMaster.GetEvolutionType() == 1) {
				this.Owner.m_AfterEvolvedCardId = this.Owner.m_MstCardId;
				this.Owner.m_BeforeEvolvedCardId = uint.Parse(this.Owner.m_MstCardId.ToString().Substring(3));
				this.Owner.m_EvolutionChangeBtn.SetActive(true);
				this.Owner.EvolvedChangeBtnSet(true);
			} else if (this.CardMaster != null && this.Owner.m_HaveEvolutionFlg) {
				this.Owner.m_AfterEvolvedCardId = this.CardMaster.FetchEvolutionCardId();
				this.Owner.m_BeforeEvolvedCardId = this.Owner.m_MstCardId;
				this.Owner.m_EvolutionChangeBtn.SetActive(true);
				this.Owner.EvolvedChangeBtnSet(true);
			} else {
				this.Owner.m_EvolutionChangeBtn.SetActive(false);
			}
			// Here null card data also counts as read-only, as does a raw master card id of 0.
			this.IsReadOnly = (this.CardData == null || this.CardData.GetMasterCardIdRaw() == 0u);
			this.Owner.m_StatusDispSwitch.SetIsOn(this.IsReadOnly);
			// The story button here needs a rarity above 1 instead of above 0.
			this.Owner.m_CardStoryButton.SetActive(this.Owner.m_MstCardId != 0u && this.CardMaster.CardRare > 1);
			if (this.IsReadOnly) {
				if (this.Owner.m_IsAlbam) {
					this.Owner.m_LockOrRemoveSwitch.gameObject.SetActive(false);
				} else {
					this.Owner.m_LockOrRemoveSwitch.gameObject.SetActive(this.Owner.m_TargetUserId == UserSession.CurrentSession);
				}
			} else {
				this.Owner.m_LockOrRemoveSwitch.gameObject.SetActive(false);
			}
			if (this.OnCompleted != null) {
				this.OnCompleted();
			}
			return false;
		}
		/// <summary>
		/// This method and DisposeLegacy both throw NotSupportedException.
		/// </summary>
		public void ResetLegacy() {
			throw new NotSupportedException();
		}
		/// <summary>
		/// Clears the disposed flag and leaves the state at -1, so MoveNext returns false without
		/// doing anything until a state is stored.
		/// </summary>
		public void Reset5() {
			this.IsDisposed = false;
			this.State = -1;
		}
		public void DisposeLegacy() {
			throw new NotSupportedException();
		}
	}
}
