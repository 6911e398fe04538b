/*
 * An on-screen debug panel built with Unity's immediate-mode GUI. Callers append to the shared
 * LogBuilder, and OnGUI shows it in a text area that can be toggled or cleared. Each Append method
 * writes the caller's text and then a fixed literal, while AddText ends the entry with a blank
 * line. A second toggle shows buttons that open the shop or finish the purchase setup.
 */
using System;
using System.Text;
using UnityEngine;

public class SBDebugManagerConsole : SingletonMonoBehaviour<SBDebugManagerConsole>
{
	public void AppendDateColor(String text)
	{
		this.LogBuilder.Append(text);
		this.LogBuilder.Append("date_color");
	}

	public void AppendUserId(String text)
	{
		this.LogBuilder.Append(text);
		this.LogBuilder.Append("userID");
	}

	public void AppendGachaSetId(String text)
	{
		this.LogBuilder.Append(text);
		this.LogBuilder.Append("gachaSetID");
	}

	public void AppendUserCardDataList(String text)
	{
		this.LogBuilder.Append(text);
		this.LogBuilder.Append("userCardDataList");
	}

	public void AddText(String text)
	{
		this.LogBuilder.Append(text);
		this.LogBuilder.Append("\n\n");
	}

	public void AppendEventType(String text)
	{
		this.LogBuilder.Append(text);
		this.LogBuilder.Append("eventType");
	}

	public void AppendPurchaseTime(String text)
	{
		this.LogBuilder.Append(text);
		this.LogBuilder.Append("purchaseTime");
	}

	public void AppendCharaMessageType(String text)
	{
		this.LogBuilder.Append(text);
		this.LogBuilder.Append("chara_message_type");
	}

	public void AppendSkpIconBottle(String text)
	{
		this.LogBuilder.Append(text);
		// StringBuilder.Append does no formatting, so the {0} is written literally.
		this.LogBuilder.Append("skp_icon_bottle_{0}");
	}

	public void AppendBattleSelect(String text)
	{
		this.LogBuilder.Append(text);
		this.LogBuilder.Append("バトル選択");
	}

	public void AppendRequestHash(String text)
	{
		this.LogBuilder.Append(text);
		this.LogBuilder.Append("requestHash");
	}

	private void OnGUI()
	{
		if (GUI.Button(new Rect(10f, 10f, 240f, 100f), "DispLog : " + this.showLog))
		{
			this.showLog = !this.showLog;
		}
		if (GUI.Button(new Rect(270f, 10f, 240f, 100f), "Reset Log"))
		{
			// Setting Length to zero empties the builder but keeps its capacity.
			this.LogBuilder.Length = 0;
		}
		if (this.showLog)
		{
			GUI.TextArea(new Rect(10f, 120f, 500f, 300f), this.LogBuilder.ToString());
		}
		// Anchored to the right edge: on a 1920-pixel screen this button starts at x 1560, and the
		// shop buttons below it at 1760.
		if (GUI.Button(new Rect((float)(Screen.width - 360), 10f, 150f, 50f), "shop : " + this.showShopMenu))
		{
			this.showShopMenu = !this.showShopMenu;
			// Runs on every toggle, whether the menu is being shown or hidden.
			UserSession.LoadUserFile(null);
		}
		if (this.showShopMenu)
		{
			if (GUI.Button(new Rect((float)(Screen.width - 160), 70f, 150f, 100f), "OpenShop"))
			{
				UserSession.CurrentSession = UserSession.GetStore().Revision;
				ShopManager.OpenShop();
			}
			if (GUI.Button(new Rect((float)(Screen.width - 160), 180f, 150f, 100f), "Finish  Transaction"))
			{
				PurchaseFlow.OnSetupComplete();
			}
		}
	}

	private void Awake()
	{
		// Read before base.Awake so the check below can tell whether this call set the shared
		// instance. A duplicate instance fails the check and is not kept across scene loads.
		Boolean wasInstanceSet = SingletonMonoBehaviour<SBDebugManagerConsole>.SharedInstanceSet;
		base.Awake();
		if (!wasInstanceSet && SingletonMonoBehaviour<SBDebugManagerConsole>.SharedInstanceSet)
		{
			// Passing the component keeps its whole GameObject alive across scene loads.
			UnityEngine.Object.DontDestroyOnLoad(this);
		}
	}

	public void AppendDefault(String text)
	{
		this.LogBuilder.Append(text);
		this.LogBuilder.Append("Default");
	}

	public StringBuilder LogBuilder = new StringBuilder();

	private Boolean showLog = true;

	public UnityEngine.UI.Text debugLogText;

	private Boolean showShopMenu;

	public Vector2 scrollPosition = Vector2.zero;
}
