/*
 * A battle menu pop-up whose buttons first close it and then act in a Closed handler: most reopen
 * through the stored reopen action, retire asks for confirmation first, and the option button
 * opens the game option pop-up. The three-argument Open must run before any button, since the
 * handlers use the actions it stores.
 */
using UnityEngine;
using System;

//-----------------------------------------------
/// <summary>
/// 戦闘中メニュー
/// </summary>
public class PopupBattleMenu : PopupBase
{

 [SerializeField]
 GameObject m_RetireButtonObj;
 


 private Action _ReopenAction;
 private Action _ContBattleAction;


 #region Public Mehtod

 /// <summary>
 /// 皿ボタンを押した時
 /// 戦闘メニューを閉じる
 /// </summary>
 public void OnScreen()
 {
  CloseWithReopen();
 }

 public void OnSkip()
 {
  // Once CheckLastTurnLater is true, the skip is not done, but the menu still closes and reopens.
  if (SingletonMonoBehaviour<BattleManager>.Instance.CheckLastTurnLater())
  {
   CloseWithReopen();
  }
  else
  {
   SingletonMonoBehaviour<BattleManager>.Instance.Skip();
   CloseWithReopen();
  }
 }

 public void OnRetire()
 {
  // Here retire does nothing and the menu stays open.
  if (SingletonMonoBehaviour<BattleManager>.Instance.CheckLastTurnLater())
  {
   return;
  }
  // The confirmation opens only after this menu has closed.
  this.Closed += this.OnClosedForRetire;
  this.Close();
 }

 public void OnGameOption()
 {
  this.Closed += delegate(PopupBase popup)
  {
   PopupManager.ShowPopupGameOption(this._ReopenAction);
  };
  this.Close();
 }

 public void OnHiSpeed()
 {
  SingletonMonoBehaviour<BattleManager>.Instance.ChangeHiSpeedFlag();
  this.CloseWithReopen();
  InputManager.BackKeyEventPush(this._ContBattleAction);
  InputManager.BackKeyEventLock(false);
 }
 #endregion



 public void Open(BattleManager.BattleType mode, Action reopenAction, Action conntBattleAction)
 {
  _ReopenAction = reopenAction;
  _ContBattleAction = conntBattleAction;

  // Only the default battle type shows the retire button.
  if (mode == default(BattleManager.BattleType))
  {
   m_RetireButtonObj.SetActive(true);
  }
  else
  {
   m_RetireButtonObj.SetActive(false);
  }

  string callerId = string.Empty;
  Open(callerId, OnScreen);
 }


 private void OnClosedForRetire(PopupBase popup)
 {
  PopupManager.ShowPopupBattleRetireConf(
   () => SingletonMonoBehaviour<BattleManager>.Instance.Retire(),
   () => { },
   this._ReopenAction);
 }

 private void CloseWithReopen()
 {
  // The reopen action runs after the close finishes, not before.
  this.Closed += delegate(PopupBase popup)
  {
   this._ReopenAction.Invoke();
  };
  this.Close();
 }
}
