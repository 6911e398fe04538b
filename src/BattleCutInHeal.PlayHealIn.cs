/*
 * Plays three variants of a heal cut-in for battle, each as a coroutine run by the same fixed
 * sequence. A panel slides in by driving m_CutInTrans's y position. The sequence then waits for
 * the cut-in animation, for m_Chara to be set and for the start animation. A tap closes the text,
 * and a long press sends m_APIHeal with a completion callback. The character then smiles and shows
 * a thank-you message, and after the callback and a final tap it hides and calls End. Input
 * arrives only through the shared flags m_TapEnd and m_LongPressEnd, which this code resets and
 * polls each frame. A flick at either of the first two waits hands off to RejectHealAction and
 * ends the coroutine without calling End.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 回復用瞬殺演出。
/// </summary>
public partial class BattleCutInHeal : BattleCutInBase
{
	/// <summary>
	/// The panel moved by the slide-in; only its anchoredPosition.y is animated and x is kept as it
	/// is.
	/// </summary>
	[SerializeField]
	private RectTransform m_CutInTrans;

	/// <summary>
	/// 回復用瞬殺演出。
	/// フリックで回復を断り、長押しで回復を受ける。
	/// </summary>
	public IEnumerator PlayActionHealIn()
	{
		// The touch guard appears only while a tutorial is pending and the AreaReward check has
		// not passed. The tutorial description further down runs whenever a tutorial is pending.
		if( TutorialManager.IsTutorialPending && ( !SingletonMonoBehaviour<TutorialManager>.Instance.IsBattleCheck(TutorialManager.BattleCheckKind.AreaReward)))
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.ShowTouchGuard();
		}
		
		// カットインを登場させる。
		yield return StartCoroutine(
			UtilBattle.
			ChangeValue(
				1700f,
				181f,
				50f,
				(value) => {
					// anchoredPosition is a struct property, so a new Vector2 is assigned that
					// reuses the current x and takes the interpolated value as y.
					m_CutInTrans.anchoredPosition
						= new Vector2(m_CutInTrans.anchoredPosition.x, value); }
				)
			);
		
		// カットインのアニメーション終了を待つ。
		bool isCutInAnimEnd = false;
		m_CutInChild.disp(true);
		SoundManager.PlaySE(Wizard.SE.BTN_ITEM_S);
		
		// A do-while yields at least one frame even when CheckEnd is already true on entry.
		do
		{
			isCutInAnimEnd = m_CutInChild.CheckEnd();
			
			yield return null;
		}
		while (!isCutInAnimEnd);
		
		yield return UtilBattle.CreateWaitForSeconds(1712f);
		
		m_CutInChild.hide();
		
		// 立ち絵の準備を待つ。
		do
		{
			// There is no timeout here: the coroutine waits for as long as m_Chara stays null.
			yield return null;
		}
		while (this.m_Chara == null);
		
		// 編成入り開始JSの再生待ち。
		this.DispTextArea();
		UtilBattle.PlayVoice( BattleConfig.VoiceId.RECOVER_IN, this.m_CharaID);
		
		bool isCheckEnd = false;
		// The start animation is polled to its end, then stopped, and its Animator is enabled
		// again.
		this.m_StartAnimCutInChild.PlayAnim("#,0", 910f);
		
		do
		{
			isCheckEnd = this.m_StartAnimCutInChild.CheckEnd();
			
			yield return null;
		}
		while (!isCheckEnd);
		
		this.m_StartAnimCutInChild.StopAnim();
		this.m_StartAnimCutInChild.AnimatorData.enabled = true;
		
		if( TutorialManager.IsTutorialPending)
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.TutorialBattleDesc(TutorialManager.BattleCheckKind.AreaReward);
		}
		
		// m_TapEnd is cleared before waiting, so a true left over from an earlier tap cannot skip
		// this wait.
		this.m_TapButton.interactable = true;
		this.m_TapEnd = false;
		
		// フリックかタップするまで待つ
		while (true)
		{
			// フリックで編成入りキャンセル
			if ( this.IsEnableFlick() )
			{
				// The flick is tested before the tap in each frame, so when both occur in one
				// frame the flick wins. RejectHealAction runs as a separate coroutine, and yield
				// break ends this one without End.
				bool isFlick = this.CheckFlick();
				if ( isFlick )
				{
					StartCoroutine(this.RejectHealAction());
					yield break;
				}
			}
			
			// タップでテキストを閉じる
			if( m_TapEnd)
			{
				yield return StartCoroutine(this.CloseTextArea());
				break;
			}
			
			yield return null;
		}
		
		// 長押し解除可能の状態を通知する
		this.m_CharaLongButton.interactabale = true;
		this.SetActiveHealHelp(true);
		
		// 長押しボタンを仕掛けて返り値を待つ
		bool isHealApiEnd = false;
		
		while (true)
		{
			// フリックで編成入りキャンセル
			if ( this.IsEnableFlick() )
			{
				bool isFlick = this.CheckFlick();
				if ( isFlick )
				{
					StartCoroutine(this.RejectHealAction());
					yield break;
				}
			}
			
			// This method reads m_LongPressEnd but never resets it. If the flag is already true
			// when this loop starts, the heal request goes out on the first frame.
			if( this.m_LongPressEnd)
			{
				// コールバックがセットされる
				this.m_APIHeal(
					this.m_RequestHash,
					() => {
						// The callback sets a captured local. It may fire during the pause, the
						// expression change or the text opening below, and the completion loop
						// reads it afterwards.
						isHealApiEnd = true;
					});
				
				// この先やる演出の間、編成入りキャンセルできない
				this.SetActiveHealHelp(true);
				
				this.m_CharaLongButton.interactabale = true;
				
				// 回復確定効果音
				SoundManager.PlaySE(Wizard.SE.BTN_ITEM_L);
				this.m_HealEndEff.SetActive(false);
				// A fixed pause after the confirm sound, before the expression change.
				yield return new WaitForSeconds(UtilBattle.JSToSec(57));
				break;
			}
			
			yield return null;
		}
		
		// 喜んでいる表情にする
		this.m_Chara.SetForm(1, true);
		this.m_Chara.SetFace(this.SMILE_FACE_NO);
		
		// 回復された時「ありがとう」ボイス
		// テキストは APIにより取得できたものをセットする
		UtilBattle.PlayVoice( BattleConfig.VoiceId.RECOVER_HEAL, this.m_CharaID);

		// With no thank-you message, an empty string is shown, so the text area still opens, only
		// blank.
		if(this.m_HealTHANKMsg != null)
		{
			this.ChangeMessage(this.m_HealTHANKMsg.Message );
		}
		else
		{
			this.ChangeMessage(string.Empty);
		}

		// The text opens before the heal request is known to be complete, so the thank-you scene
		// overlaps the request.
		yield return StartCoroutine(this.OpenTextArea() );
		
		// 回復APIの完了待ち
		while (!isHealApiEnd)
		{
			// This yields zero frames if the callback has already run. If the callback never runs,
			// the coroutine waits with no timeout.
			yield return null;
		}
		
		// Re-arms the tap exactly as before the first wait, clearing any tap made while the text
		// was opening.
		this.m_TapButton.interactable = true;
		this.m_TapEnd = false;
		
		// タップ待ち
		while (true)
		{
			if( this.m_TapEnd)
			{
				// CloseText is not awaited, while CharaHide is awaited before End.
				this.CloseText();
				
				yield return StartCoroutine(this.CharaHide());
				break;
			}

			yield return null;
		}
		// End is reached only on this path; both flick exits return before it.
		this.End();
	}
	
	/// <summary>
	/// フレンドからの回復用瞬殺演出。
	/// </summary>
	public IEnumerator PlayFriendHealIn()
	{
		
		// The friend variant checks the Recovery tutorial kind for the guard and uses friend
		// voices and the BTN_ITEM_F confirm sound. The rest of its flow matches the first variant.
		if( TutorialManager.IsTutorialPending && ( !SingletonMonoBehaviour<TutorialManager>.Instance.IsBattleCheck(TutorialManager.BattleCheckKind.Recovery)))
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.ShowTouchGuard();
		}
		
		
		// カットインを登場させる。
		yield return StartCoroutine(
			UtilBattle.
			ChangeValue(
				732f,
				1849f,
				841f,
				(value) => {
					this.m_CutInTrans.anchoredPosition
						= new Vector2(this.m_CutInTrans.anchoredPosition.x, value); }
				)
			);
		
		// カットインのアニメーション終了を待つ。
		bool isCutInAnimEnd = false;
		m_CutInChild.disp(true);
		SoundManager.PlaySE(Wizard.SE.BTN_ITEM_S);
		
		do
		{
			isCutInAnimEnd = m_CutInChild.CheckEnd();
			
			yield return null;
		}
		while (!isCutInAnimEnd);
		
		// This post-animation pause is computed with JSToSec instead of a fixed seconds value.
		yield return new WaitForSeconds(UtilBattle.JSToSec(98));
		
		m_CutInChild.hide();
		
		// 立ち絵の準備を待つ。
		do
		{
			yield return null;
		}
		while (this.m_Chara == null);
		
		// 編成入り開始JSの再生待ち。
		this.DispTextArea();
		UtilBattle.PlayVoice( BattleConfig.VoiceId.RECOVER_FRIEND_IN, this.m_CharaID);
		
		bool isCheckEnd = false;
		// As above, the coroutine waits for CheckEnd, then calls StopAnim and re-enables the
		// Animator before any input is accepted.
		this.m_StartAnimCutInChild.PlayAnim("mainstory_menu_title", 1574f);
		
		do
		{
			isCheckEnd = this.m_StartAnimCutInChild.CheckEnd();
			
			yield return null;
		}
		while (!isCheckEnd);
		
		this.m_StartAnimCutInChild.StopAnim();
		this.m_StartAnimCutInChild.AnimatorData.enabled = true;
		
		if( TutorialManager.IsTutorialPending)
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.TutorialBattleDesc(TutorialManager.BattleCheckKind.Recovery);
		}
		
		this.m_TapButton.interactable = true;
		this.m_TapEnd = false;
		
		// フリックかタップするまで待つ
		while (true)
		{
			// フリックで編成入りキャンセル
			if ( this.IsEnableFlick() )
			{
				bool isFlick = this.CheckFlick();
				if ( isFlick )
				{
					StartCoroutine(this.RejectHealAction());
					yield break;
				}
			}
			
			// タップでテキストを閉じる
			if( this.m_TapEnd)
			{
				yield return StartCoroutine(this.CloseTextArea());
				break;
			}
			
			yield return null;
		}
		
		// フレンドの場合は回復の早い段階長押しを解放する
		this.m_CharaLongButton.interactabale = true;
		this.SetActiveHealHelp(true);
		
		// 長押しボタンを仕掛けて返り値を待つ
		bool isHealApiEnd = false;
		
		while (true)
		{
			// フリックで編成入りキャンセル
			if ( this.IsEnableFlick() )
			{
				// This flick handling matches the first wait: RejectHealAction is started and this
				// coroutine ends without End.
				bool isFlick = this.CheckFlick();
				if ( isFlick )
				{
					StartCoroutine(this.RejectHealAction());
					yield break;
				}
			}
			
			if( this.m_LongPressEnd)
			{
				// コールバックがセットされる
				this.m_APIHeal(
					this.m_RequestHash,
					() => {
						isHealApiEnd = true;
					});
				
				// この先やる演出の間、編成入りキャンセルできない
				this.SetActiveHealHelp(true);
				
				this.m_CharaLongButton.interactabale = true;
				
				// 回復確定効果音
				SoundManager.PlaySE(Wizard.SE.BTN_ITEM_F);
				this.m_HealEndEff.SetActive(false);
				// The friend variant's pause after confirming differs only in its JSToSec
				// argument.
				yield return new WaitForSeconds(UtilBattle.JSToSec(44));
				break;
			}
			
			yield return null;
		}
		
		// 喜んでいる表情にする
		this.m_Chara.SetForm(1, true);
		this.m_Chara.SetFace(this.SMILE_FACE_NO);
		
		// 回復された時「ありがとう」ボイス
		// テキストは APIにより取得できたものをセットする
		UtilBattle.PlayVoice( BattleConfig.VoiceId.RECOVER_FRIEND_HEAL, this.m_CharaID);
		
		if(this.m_HealTHANKMsg != null)
		{
			this.ChangeMessage(this.m_HealTHANKMsg.Message );
		}
		else
		{
			this.ChangeMessage(string.Empty);
		}

		yield return StartCoroutine(this.OpenTextArea() );
		
		// 回復APIの完了待ち
		while (!isHealApiEnd)
		{
			yield return null;
		}
		
		this.m_TapButton.interactable = true;
		this.m_TapEnd = false;
		
		// タップ待ち
		while (true)
		{
			if( this.m_TapEnd)
			{
				this.CloseText();
				
				yield return StartCoroutine(this.CharaHide());
				break;
			}
			
			yield return null;
		}
		// Reached only after the final tap and CharaHide; the flick paths never get here.
		this.End();
	}

	/// <summary>
	/// フレンドからのブレイク回復用瞬殺演出。
	/// </summary>
	public IEnumerator PlayFriendBreakIn()
	{
		if( TutorialManager.IsTutorialPending && ( !SingletonMonoBehaviour<TutorialManager>.Instance.IsBattleCheck(TutorialManager.BattleCheckKind.AreaReward)))
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.ShowTouchGuard();
		}
		
		// カットインを登場させる。
		yield return StartCoroutine(
			UtilBattle.
			ChangeValue(
				873f,
				736f,
				883f,
				(value) => {
					this.m_CutInTrans.anchoredPosition
						= new Vector2(this.m_CutInTrans.anchoredPosition.x, value); }
				)
			);
		
		// カットインのアニメーション終了を待つ。
		bool isCutInAnimEnd = false;
		// The break variant passes false to disp, while the other two variants pass true.
		m_CutInChild.disp(false);
		SoundManager.PlaySE(Wizard.SE.BTN_ITEM_S);
		
		do
		{
			isCutInAnimEnd = m_CutInChild.CheckEnd();
			
			yield return null;
		}
		while (!isCutInAnimEnd);
		
		yield return new WaitForSeconds(UtilBattle.JSToSec(2));
		
		m_CutInChild.hide();
		
		// 立ち絵の準備を待つ。
		do
		{
			yield return null;
		}
		while (this.m_Chara == null);
		
		// 編成入り開始JSの再生待ち。
		this.DispTextArea();
		// The break variant plays the friend break voice at the start, and later the same
		// thank-you voice as the friend variant.
		UtilBattle.PlayVoice( BattleConfig.VoiceId.RECOVER_FRIEND_BREAK_IN, this.m_CharaID);
		
		bool isCheckEnd = false;
		this.m_StartAnimCutInChild.PlayAnim("ranking_delivery_time", 1967f);
		
		do
		{
			isCheckEnd = this.m_StartAnimCutInChild.CheckEnd();
			
			yield return null;
		}
		while (!isCheckEnd);
		
		this.m_StartAnimCutInChild.StopAnim();
		this.m_StartAnimCutInChild.AnimatorData.enabled = true;
		
		if( TutorialManager.IsTutorialPending)
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.TutorialBattleDesc(TutorialManager.BattleCheckKind.Recovery);
		}
		
		this.m_TapButton.interactable = true;
		this.m_TapEnd = false;
		
		// フリックかタップするまで待つ
		while (true)
		{
			// フリックで編成入りキャンセル
			if ( this.IsEnableFlick() )
			{
				bool isFlick = this.CheckFlick();
				if ( isFlick )
				{
					StartCoroutine(this.RejectHealAction());
					yield break;
				}
			}
			
			// タップでテキストを閉じる
			if( this.m_TapEnd)
			{
				yield return StartCoroutine(this.CloseTextArea());
				break;
			}
			
			yield return null;
		}
		
		this.m_CharaLongButton.interactabale = true;
		this.SetActiveHealHelp(true);
		
		// 長押しボタンを仕掛けて返り値を待つ
		bool isHealApiEnd = false;
		
		while (true)
		{
			// フリックで編成入りキャンセル
			if ( this.IsEnableFlick() )
			{
				bool isFlick = this.CheckFlick();
				if ( isFlick )
				{
					StartCoroutine(this.RejectHealAction());
					yield break;
				}
			}
			
			if( this.m_LongPressEnd)
			{
				// コールバックがセットされる
				this.m_APIHeal(
					this.m_RequestHash,
					() => {
						isHealApiEnd = true;
					});
				
				// この先やる演出の間、編成入りキャンセルできない
				this.SetActiveHealHelp(true);
				
				this.m_CharaLongButton.interactabale = true;
				
				// 回復確定効果音
				SoundManager.PlaySE(Wizard.SE.BTN_ITEM_L);
				// The break variant activates m_HealEndEff on confirm, while the other two
				// variants deactivate it.
				this.m_HealEndEff.SetActive(true);
				yield return new WaitForSeconds(UtilBattle.JSToSec(15));
				break;
			}
			
			yield return null;
		}
		
		// 喜んでいる表情にする
		this.m_Chara.SetForm(1, false);
		this.m_Chara.SetFace(this.SMILE_FACE_NO);
		
		// 回復された時「ありがとう」ボイス
		// テキストは APIにより取得できたものをセットする
		UtilBattle.PlayVoice( BattleConfig.VoiceId.RECOVER_FRIEND_HEAL, this.m_CharaID);
		
		if(this.m_HealTHANKMsg != null)
		{
			this.ChangeMessage(this.m_HealTHANKMsg.Message );
		}
		else
		{
			this.ChangeMessage(string.Empty);
		}
		
		yield return StartCoroutine(this.OpenTextArea() );
		
		// 回復APIの完了待ち
		while (!isHealApiEnd)
		{
			yield return null;
		}
		
		this.m_TapButton.interactable = true;
		this.m_TapEnd = false;
		
		// タップ待ち
		while (true)
		{
			if( this.m_TapEnd)
			{
				this.CloseText();
				
				yield return StartCoroutine(this.CharaHide());
				break;
			}
			
			yield return null;
		}
		// As in the other variants, End runs only after the API callback, the final tap and
		// CharaHide.
		this.End();
	}
}
