/*
 * Shows a popup offering ways to restore battle or skill points: a cube row at index 0, plus a
 * cloned row for each owned item of the matching item type whose start/end dates bracket the
 * current time. Pressing a row stores its index and closes the popup. The Closing handler then
 * checks cube stock, asks for confirmation, reports cube use when needed, and sends the recovery
 * request. On the response, the local points are filled to max and a notice is shown; the callback
 * gets 0 once that notice closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 回復系のアイテム使用ポップアップ
/// </summary>
public partial class PopupRecovery : PopupBase
{
	[SerializeField]
	[Header("--メッセージ")]
	private Text m_MessageText;

	[SerializeField]
	[Header("--表示アイテム")]
	private PopupRecoveryItem m_Item;

	[SerializeField]
	[Header("--タップスクリーンのオブジェ")]
	private GameObject m_TouchTextObj;

	/// <summary>
	/// -1 means no row was picked, so OnClosing treats the close as a plain dismissal, as from the
	/// tap-screen path through OnEnter.
	/// </summary>
	private int select = -1;

	/// <summary> 選択された時のルーチン </summary>
	private Action<int> onSelect;

	/// <summary> 回復するもの </summary>
	private GameConfig.BattlePointType recoveryType;

	/// <summary> 個別に選ぶときのID </summary>
	private List<uint> idToken;

	/// <summary> キューブの並び位置 </summary>
	private static readonly int CubeIndex = 0;

	// --------------------------------
	// 文字列
	// --------------------------------

	private static readonly string AskTextKey = "common_stamina_recovery_ask";

	private static readonly string ConfirmTitleKey = "common_conf";

	private static readonly string ConfirmTextKey = "common_ask_use_really";

	/// <summary> 回復の種類 </summary>
	private static readonly string RecoveredTitleKey = "common_stamina_recovery_title";

	/// <summary> 回復が完了した </summary>
	private static readonly string RecoveredTextKey = "common_stamina_recovered";

	/// <summary>
	/// 表示完了
	/// </summary>
	public override void OpenEnd()
	{
		base.OpenEnd();
		// The tap prompt appears only after the open animation ends; Open hides it first.
		m_TouchTextObj.SetActive(true);
	}

	/// <summary>
	/// 閉じたら消す
	/// </summary>
	public void OnEnter()
	{
		m_TouchTextObj.SetActive(false);
		Close();
	}

	/// <summary>
	/// 許可
	/// </summary>
	/// <param name="index">インデックス番号</param>
	protected override void OnButtonPressed(int index)
	{
		SoundManager.PlaySE(2u, false);
		select = index;
		Close();
	}

	/// <summary>
	/// 表示
	/// </summary>
	/// <param name="title">タイトル</param>
	/// <param name="type">回復するもの</param>
	/// <param name="callback">選択された時のルーチン</param>
	public void Open(string title, GameConfig.BattlePointType type, System.Action<int> callback = null)
	{
		recoveryType = type;
		m_TouchTextObj.SetActive(false);
		// A fresh list is built on each Open; slot 0 holds 1 for the cube row, matching CubeIndex.
		idToken = new System.Collections.Generic.List<uint>();
		onSelect = callback;
		m_MessageText.text = string.Format(TextLocalizer.GetText(AskTextKey, string.Empty), type.ToString());
		m_Item.Init(CubeIndex, 1u, UserSession.CubeCount, true);
		idToken.Add(1u);
		// Items of type 7 restore battle points; for any other recovery type, type 8 is used.
		int itemType = ((type == GameConfig.BattlePointType.BattlePoint) ? 7 : 8);
		for (int i = 0; i < UserSession.ItemList.Count; i++)
		{
			ItemMaster master = MasterTable<ItemMaster>.Get(UserSession.ItemList[i].MstItemId.ToString());
			// Both date bounds are strict, and items with no master entry are skipped.
			if (master != null && itemType == master.ItemType && master.StartDate < System.DateTime.Now && master.EndDate > System.DateTime.Now)
			{
				PopupRecoveryItem item = Instantiate<PopupRecoveryItem>(m_Item, m_Item.transform.parent);
				// The row index is the list count before the id is added, so idToken[index] is
				// that row's item id, e.g. the first item row gets index 1.
				item.Init(idToken.Count, UserSession.ItemList[i].MstItemId, UserSession.ItemList[i].Count, false);
				idToken.Add(UserSession.ItemList[i].MstItemId);
			}
		}
		// Refreshes the button references so the cloned rows respond to presses.
		ButtonGroup.ResetChildReference();
		Closing += OnClosing;
		Open(title, OnEnter);
	}

	/// <summary>
	/// 選択完了
	/// </summary>
	/// <param name="instance">選択したポップアップ</param>
	private void OnClosing(PopupBase instance)
	{
		if (select == -1)
		{
			return;
		}
		// Choosing the cube with none in stock shows the lack-of-cube popup instead of the
		// confirmation.
		if (CubeIndex == select && UserSession.CubeCount <= 0)
		{
			PopupManager.ShowPopupLackCube(TextLocalizer.GetText(ConfirmTitleKey, string.Empty), 1);
			return;
		}
		string title = TextLocalizer.GetText(ConfirmTitleKey, string.Empty);
		string text = TextLocalizer.GetText(ConfirmTextKey, string.Empty);
		PopupManager.ShowTwoSelect(title, text, (bool isYes, System.Action close) =>
		{
			if (isYes)
			{
				if (CubeIndex == select)
				{
					// For the cube, the use is reported first, and the recovery request is sent
					// only from the report's completion.
					ReportCubeUse(RequestRecovery);
				}
				else
				{
					RequestRecovery();
				}
				SoundManager.PlaySE(2u, false);
			}
			else
			{
				SoundManager.PlaySE(6u, false);
			}
			close();
		});
	}

	/// <summary>
	/// キューブ使用の報告
	/// </summary>
	/// <param name="onComplete">報告後の処理</param>
	private void ReportCubeUse(System.Action onComplete)
	{
		// Reports HealBP for battle points and HealSP for anything else.
		PurchaseFlow.ReportPurchaseResult(1u, ((recoveryType == GameConfig.BattlePointType.BattlePoint) ? PurchaseFlow.PurchaseStatus.HealBP : PurchaseFlow.PurchaseStatus.HealSP), onComplete);
	}

	/// <summary>
	/// 通常回復
	/// </summary>
	private void RequestRecovery()
	{
		System.Collections.Hashtable param = new System.Collections.Hashtable();
		param["recoveryType"] = (int)recoveryType;
		param["mstItemID"] = idToken[select];
		// Picking row 2 sends idToken[2] with type 2; the cube sends id 1 with type 1.
		param["recoveryItemType"] = ((select == CubeIndex) ? 1 : 2);
		Api.Request("common/recovery", param, OnRecoveryResponse, null);
	}

	/// <summary>
	/// 回復の通信完了
	/// </summary>
	/// <param name="response">レスポンス</param>
	private void OnRecoveryResponse(object response)
	{
		// The response body is not read; reaching this handler is enough to apply the recovery.
		ShowRecovered();
	}

	/// <summary>
	/// お知らせを出す
	/// </summary>
	private void ShowRecovered()
	{
		SoundManager.PlaySE(11u, false);
		switch (recoveryType)
		{
		case GameConfig.BattlePointType.BattlePoint:
			// The gain is computed before CurrentBP is overwritten: max 10 and current 3 animate
			// +7 over 0.5 seconds.
			CommonUI.AddBP(UserSession.MaxBP - UserSession.CurrentBP, 0.5f);
			UserSession.CurrentBP = UserSession.MaxBP;
			break;
		case GameConfig.BattlePointType.SkillPoint:
			UserSession.CurrentSP = UserSession.MaxSP;
			CommonUI.SetSP(UserSession.CurrentSP);
			break;
		}
		string title = string.Format(TextLocalizer.GetText(RecoveredTitleKey, string.Empty), recoveryType);
		string message = string.Format(TextLocalizer.GetText(RecoveredTextKey, string.Empty), recoveryType);
		PopupManager.ShowMessage(title, message, OnRecoveredClosed);
	}

	/// <summary>
	/// お知らせを閉じた
	/// </summary>
	/// <param name="close">閉じる処理</param>
	private void OnRecoveredClosed(System.Action close)
	{
		close();
		if (onSelect != null)
		{
			// Always passes 0, whichever row was used.
			onSelect(0);
		}
	}
}
