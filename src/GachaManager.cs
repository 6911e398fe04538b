/*
 * Runs the confirm-then-draw flow for a gacha pull. GachaCheck compares what the player holds in
 * the price's currency with the cost, picks a confirmation popup mode and attaches a decide
 * action. Stone prices (types 0 and 1) are first reported to PurchaseFlow and then sent to the
 * server exec request. Other currencies go straight to the request. The response is wrapped, the
 * stored callback fires, music fades, and the result animation scene loads with the results. The
 * callback lives in a static field that every GachaCheck call resets, so only the latest check's
 * callback can run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GachaManager : MonoBehaviour
{
	private static Action gachaCallback = null;

	/// <summary>
	/// Type 0 reads paid stones and type 1 reads the general stone count. Any other type is looked
	/// up as a status value keyed by PriceValue.
	/// </summary>
	private static int GetOwnedCount(GachaData gachaPrice)
	{
		int result = 0;
		switch (gachaPrice.PriceType)
		{
			case 0:
				result = UserSession.PaidStoneCount;
				break;
			case 1:
				result = UserSession.StoneCount;
				break;
			default:
				result = UserSession.GetStatusValue(gachaPrice.PriceValue);
				break;
		}
		return result;
	}

	/// <summary>
	/// Passed to the request as its error handler; it only waits one frame.
	/// </summary>
	private static IEnumerator OnGachaExecError()
	{
		yield return null;
	}

	private static void RequestGachaExec(uint gachaDisplayId, uint gachaSetId, int unionSelectIndex, GachaData2 gachaData)
	{
		Hashtable hashtable = new Hashtable();
		hashtable["userID"] = UserSession.CurrentSession;
		hashtable["mstGachaDisplayID"] = gachaDisplayId;
		hashtable["gachaSetID"] = gachaSetId;
		// The response delegate captures gachaData and unionSelectIndex, so they reach the result
		// scene unchanged.
		Api.Request("gacha/gachaExec", hashtable, delegate(object response)
		{
			GachaManager.OnGachaExecResponse(response, gachaData, unionSelectIndex);
		}, new Func<IEnumerator>(GachaManager.OnGachaExecError), true);
	}

	private static void OnGachaExecResponse(object response, GachaData2 gachaData, int unionSelectIndex)
	{
		if (response == null)
		{
			return;
		}
		ConfigLoader configLoader = new ConfigLoader(response);
		if (configLoader == null)
		{
			return;
		}
		// The callback fires before the music fade and scene change start.
		if (GachaManager.gachaCallback != null)
		{
			GachaManager.gachaCallback();
		}
		SoundManager.FadeOutVolumeBGM(2f);
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("gachaResultList", configLoader);
		dictionary.Add("gachaListParam", gachaData);
		// -1 means no union selection, so the key is left out of the scene parameters.
		if (unionSelectIndex != -1)
		{
			dictionary.Add("unionSelectIndex", unionSelectIndex);
		}
		// The result scene is loaded only once the screen fade-out completes.
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(SceneId.GachaResultAnimation, dictionary, true);
		});
	}

	public static void ShowGachaOnceLimitPopup(string limitText)
	{
		PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.NJPBPIGGNCH, string.Empty), string.Format(TextLocalizer.GetText(TextKeys.CJGLCENLJHA, string.Empty), limitText), null);
	}

	public static void ShowGachaOnceLimitResultPopup(string limitText)
	{
		PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.BJGCABAKNFM, string.Empty), string.Format(TextLocalizer.GetText(TextKeys.KOILGPLCEHC, string.Empty), limitText), null);
	}

	public static void GachaCheck(GachaData2 gachaData, GachaData gachaPrice, int unionSelectIndex, Action callback = null)
	{
		// Cleared first so a callback from an earlier check cannot fire for this draw.
		GachaManager.gachaCallback = null;
		if (callback != null)
		{
			GachaManager.gachaCallback = callback;
		}
		int num = 0;
		string iconClass = string.Empty;
		if (gachaData.GachaType == 4)
		{
			iconClass = gachaData.SubName;
		}
		else
		{
			iconClass = gachaData.DisplayName;
		}
		num = GachaManager.GetOwnedCount(gachaPrice);
		string text = UserSession.GetMissionTitle((GachaData3.RewardKind)gachaData.GachaType);
		PopupGachaConsumeConfirm.ConfirmMode consumeType;
		int i = 0;
		Action onDecide = null;
		// i is the balance after paying when affordable, or the shortfall otherwise. For example,
		// owning 500 against a price of 300 gives Consume with i = 200, and owning 100 against 300
		// gives a shortfall of 200.
		if (gachaPrice.PriceCount <= num)
		{
			consumeType = PopupGachaConsumeConfirm.ConfirmMode.Consume;
			i = num - gachaPrice.PriceCount;
			if (gachaPrice.PriceType == 0 || gachaPrice.PriceType == 1)
			{
				onDecide = delegate
				{
					GachaManager.ReportAndExecGacha(gachaPrice.PriceType, gachaData.GachaDisplayId, gachaPrice.GachaSetId, unionSelectIndex, gachaData, gachaPrice);
				};
			}
			else
			{
				onDecide = delegate
				{
					GachaManager.RequestGachaExec(gachaData.GachaDisplayId, gachaPrice.GachaSetId, unionSelectIndex, gachaData);
				};
			}
		}
		else
		{
			// A stone shortage offers the shop. A shortage of any other currency leaves onDecide
			// null.
			if (gachaPrice.PriceType == 0 || gachaPrice.PriceType == 1)
			{
				consumeType = PopupGachaConsumeConfirm.ConfirmMode.NotEnoughBillingItem;
				onDecide = delegate
				{
					ShopManager.OpenShop();
				};
			}
			else
			{
				consumeType = PopupGachaConsumeConfirm.ConfirmMode.NotEnoughItem;
			}
			i = gachaPrice.PriceCount - num;
		}
		PopupManager.ShowPopupGachaConsumeConfirm(TextLocalizer.GetText(TextKeys.EKCDIOOHJJF, string.Empty), consumeType, gachaPrice.PriceValue, gachaPrice.PriceCount, num, i, text, gachaData.GachaType, onDecide, iconClass, gachaPrice.PrizeCount);
	}

	private static void ReportAndExecGacha(int priceType, uint gachaDisplayId, uint gachaSetId, int unionSelectIndex, GachaData2 gachaData, GachaData gachaPrice)
	{
		// Paid stones (type 0) map to PayOnceGacha when the count is 1, otherwise PayTenGacha.
		// Type 1 maps the same way to OnceGacha or TenGacha.
		PurchaseFlow.PurchaseStatus status = PurchaseFlow.PurchaseStatus.OnceGacha;
		if (priceType == 0)
		{
			if (gachaPrice.PriceCount == 1)
			{
				status = PurchaseFlow.PurchaseStatus.PayOnceGacha;
			}
			else
			{
				status = PurchaseFlow.PurchaseStatus.PayTenGacha;
			}
		}
		else if (gachaPrice.PriceCount == 1)
		{
			status = PurchaseFlow.PurchaseStatus.OnceGacha;
		}
		else
		{
			status = PurchaseFlow.PurchaseStatus.TenGacha;
		}
		// The exec request is issued from inside the delegate given to the report, not directly
		// here.
		PurchaseFlow.ReportPurchaseResult((uint)gachaPrice.PriceCount, status, delegate
		{
			GachaManager.RequestGachaExec(gachaDisplayId, gachaSetId, unionSelectIndex, gachaData);
		});
	}
}
