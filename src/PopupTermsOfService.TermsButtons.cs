/*
 * Runs a terms-of-service popup that shows an agreement page in an embedded web view, placed
 * between two marker transforms, alongside a check box switch and an accept button switch. Each
 * entry method stores a callback, presets both switches and opens the base popup with a close
 * handler. It then either loads CdnBaseUrl plus the agreement path or, when that base is empty,
 * finishes at once through one of the finishing methods. Each finishing method plays a sound
 * effect, records Close or Enter in m_Event, tears down the web view and calls Close. The
 * OnDestroy override runs the stored callback only when the recorded result is Enter, while the
 * protected Invoke methods repeat that check for either Enter or Close.
 */
using UnityEngine;

public partial class PopupTermsOfService : PopupBase
{
	/// <summary>
	/// Outcome recorded by a finishing method; OnDestroy and the Invoke methods compare against it
	/// to decide whether the stored callback fires.
	/// </summary>
	private enum PopupResult
	{
		Close,
		Enter
	}

	/// <summary>
	/// Starts as Close, the enum's first member, until a finishing method overwrites it, so a popup
	/// destroyed without any finishing call does not run the callback from OnDestroy.
	/// </summary>
	private PopupResult m_Event;

	/// <summary>
	/// Its localPosition is the first corner handed to every web view Create call; with
	/// m_RectBottomRight it bounds the page area.
	/// </summary>
	[Header("--TopLeft")]
	[SerializeField]
	private Transform m_RectTopLeft;

	[SerializeField]
	[Header("--BottomRight")]
	private Transform m_RectBottomRight;

	/// <summary>
	/// Every entry method presets this switch before opening, and the toggle handlers either flip
	/// it or reassign its current value.
	/// </summary>
	[SerializeField]
	[Header("--チェックボックス")]
	private SwitchObject m_CheckBox;

	[Header("--Yesボタン切り替え")]
	[SerializeField]
	private SwitchObject m_YesButtonSwitchObject;

	/// <summary>
	/// Replaced on each entry call and may be null; every place that invokes it checks for null
	/// first.
	/// </summary>
	private System.Action m_ClosePopupHandler;

	/// <summary>
	/// Appended directly to CdnBaseUrl: for a base B the loaded page is B followed by this string,
	/// with no separator added or removed.
	/// </summary>
	private static readonly string k_WebviewUrl = "/webview/tos/agreement.html";

	/// <summary>
	/// The game object is deactivated before Open. An empty base accepts at once through
	/// AcceptTermsSe4, not through the bound AcceptTermsSe7Enter.
	/// </summary>
	public void ShowTermsHiddenAllOn(System.Action handler)
	{
		// Stored first because the empty-base branch below can finish the popup before this method
		// returns.
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = true;
		m_YesButtonSwitchObject.IsOn = true;
		base.gameObject.SetActive(value: false);
		// Open runs before the address check, so the fallback finisher acts on a popup that has
		// already been opened.
		Open(TextKeys.Close, AcceptTermsSe7Enter);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			AcceptTermsSe4();
			return;
		}
		// The view is created from the two marker positions before the page load, the same order
		// every entry method keeps.
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateUserLevelBuiltIn(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		SingletonMonoBehaviour<WebviewManager>.Instance.LoadUrlBuiltInA(baseUrl + k_WebviewUrl, null);
	}

	/// <summary>
	/// Check box on, accept switch off; an empty base ends through DeclineTermsSe4, which records
	/// Close.
	/// </summary>
	public void ShowTermsCheckedYesOff(System.Action handler)
	{
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = true;
		m_YesButtonSwitchObject.IsOn = false;
		base.gameObject.SetActive(value: true);
		// AcceptTermsSe2Close records Close, so closing through it never triggers the OnDestroy
		// callback.
		Open(TextKeys.Close, AcceptTermsSe2Close);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			DeclineTermsSe4();
			return;
		}
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateToonBuiltIn(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		SingletonMonoBehaviour<WebviewManager>.Instance.LoadUrlBuiltInB(baseUrl + k_WebviewUrl, null);
	}

	/// <summary>
	/// Flips both switches independently: from box on and Yes off, one call gives box off and Yes
	/// on, so opposite states stay opposite and matching states stay matching.
	/// </summary>
	public void ToggleAgreeSwitches()
	{
		SoundManager.PlaySE(0u, true);
		m_CheckBox.IsOn = !m_CheckBox.IsOn;
		m_YesButtonSwitchObject.IsOn = !m_YesButtonSwitchObject.IsOn;
	}

	/// <summary>
	/// Records Close, so OnDestroy skips the callback; the web view is removed with DestroyWebviewD
	/// before Close.
	/// </summary>
	public void DeclineTermsSe6()
	{
		SoundManager.PlaySE(6u, false);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewD();
		Close();
	}

	public void CancelTermsSe7()
	{
		SoundManager.PlaySE(7u, false);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewD();
		Close();
	}

	/// <summary>
	/// Records Enter, so a later OnDestroy runs the callback; the web view goes through Delete
	/// rather than a DestroyWebview variant.
	/// </summary>
	public void OnYesClick()
	{
		SoundManager.PlaySE(2u, false);
		m_Event = PopupResult.Enter;
		SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		Close();
	}

	/// <summary>
	/// Enter result, with the web view removed through DestroyWebviewD.
	/// </summary>
	public void AcceptTermsSe5()
	{
		SoundManager.PlaySE(5u, false);
		m_Event = PopupResult.Enter;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewD();
		Close();
	}

	/// <summary>
	/// Both switches on. The close button accepts via AcceptTermsSe4, while an empty base ends
	/// through AcceptTermsSe2Close, which records Close.
	/// </summary>
	public void ShowTermsBothOn(System.Action handler)
	{
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = true;
		m_YesButtonSwitchObject.IsOn = true;
		base.gameObject.SetActive(value: true);
		Open(TextKeys.Close, AcceptTermsSe4);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			AcceptTermsSe2Close();
			return;
		}
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateUnionSelectBuiltIn(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		// Unlike most entries, this one loads through LoadUrlWithoutParams.
		SingletonMonoBehaviour<WebviewManager>.Instance.LoadUrlWithoutParams(baseUrl + k_WebviewUrl, null);
	}

	/// <summary>
	/// Same steps as AcceptTermsSe5 with a different sound.
	/// </summary>
	public void AcceptTermsSe2()
	{
		SoundManager.PlaySE(2u, false);
		m_Event = PopupResult.Enter;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewD();
		Close();
	}

	/// <summary>
	/// Same double flip as ToggleAgreeSwitches.
	/// </summary>
	public void ToggleCheckAndYes()
	{
		SoundManager.PlaySE(0u, true);
		m_CheckBox.IsOn = !m_CheckBox.IsOn;
		m_YesButtonSwitchObject.IsOn = !m_YesButtonSwitchObject.IsOn;
	}

	/// <summary>
	/// Runs the base teardown, then fires the callback only for a Close result, the opposite
	/// condition to the OnDestroy override.
	/// </summary>
	protected virtual void InvokeCloseCallbackA()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Close && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	/// <summary>
	/// The base address comes from CdnBaseUrl. An empty result closes the
	/// popup with a Close result.
	/// </summary>
	public void ShowTermsCheckedNoYesFallback(System.Action handler)
	{
		// Stored before the fallback can run; with an empty base, OnClosePopup records Close and
		// closes at once.
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = true;
		m_YesButtonSwitchObject.IsOn = false;
		base.gameObject.SetActive(value: true);
		Open(TextKeys.Close, AcceptTermsSe4);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			OnClosePopup();
			return;
		}
		// Built with CreateRaidEventPopup and loaded with LoadUrlBuiltInA.
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateRaidEventPopup(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		SingletonMonoBehaviour<WebviewManager>.Instance.LoadUrlBuiltInA(baseUrl + k_WebviewUrl, null);
	}

	/// <summary>
	/// Both switches start on, yet the bound handler and the empty-base path both record Close.
	/// </summary>
	public void ShowTermsCheckedYesEmptyUrl(System.Action handler)
	{
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = true;
		m_YesButtonSwitchObject.IsOn = true;
		base.gameObject.SetActive(value: true);
		Open(TextKeys.Close, AcceptTermsSe2Close);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			OnClosePopup();
			return;
		}
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateToonBuiltIn(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		SingletonMonoBehaviour<WebviewManager>.Instance.LoadUrlBuiltInA(baseUrl + k_WebviewUrl, null);
	}

	/// <summary>
	/// Same shape as InvokeCloseCallbackA with the condition reversed: the callback runs only when
	/// m_Event is Enter.
	/// </summary>
	protected virtual void InvokeEnterCallbackA()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Enter && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	/// <summary>
	/// Same body as InvokeEnterCallbackA.
	/// </summary>
	protected virtual void InvokeEnterCallbackB()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Enter && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	protected virtual void InvokeEnterCallbackC()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Enter && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	protected virtual void InvokeEnterCallbackD()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Enter && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	/// <summary>
	/// Same body as InvokeCloseCallbackA.
	/// </summary>
	protected virtual void InvokeCloseCallbackB()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Close && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	/// <summary>
	/// Records Close and tears down through DestroyWebviewC.
	/// </summary>
	public void DeclineTermsSe8()
	{
		SoundManager.PlaySE(8u, false);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewC();
		Close();
	}

	public void ToggleCheckAndYesSe0()
	{
		SoundManager.PlaySE(0u, true);
		m_CheckBox.IsOn = !m_CheckBox.IsOn;
		m_YesButtonSwitchObject.IsOn = !m_YesButtonSwitchObject.IsOn;
	}

	protected virtual void InvokeCloseCallbackC()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Close && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	/// <summary>
	/// Only the accept switch flips. The check box is reassigned its current value, so from box on
	/// and Yes off, one call gives box on and Yes on.
	/// </summary>
	public void ToggleCheckYesSe1()
	{
		SoundManager.PlaySE(1u, false);
		m_CheckBox.IsOn = m_CheckBox.IsOn == true;
		m_YesButtonSwitchObject.IsOn = !m_YesButtonSwitchObject.IsOn;
	}

	/// <summary>
	/// Plays the same sound as AcceptTermsSe2 but records Close, so OnDestroy does not call the
	/// callback.
	/// </summary>
	public void AcceptTermsSe2Close()
	{
		SoundManager.PlaySE(2u, false);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		Close();
	}

	/// <summary>
	/// Records Enter. It is the bound close handler in ShowTermsHiddenAllOn and the empty-base
	/// fallback in ShowTermsHiddenCheckOff.
	/// </summary>
	public void AcceptTermsSe7Enter()
	{
		SoundManager.PlaySE(7u, false);
		m_Event = PopupResult.Enter;
		SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		Close();
	}

	/// <summary>
	/// Box off, Yes on. The close handler DeclineTermsSe2 and the fallback OnClosePopup both record
	/// Close.
	/// </summary>
	public void ShowTermsCheckedOff(System.Action handler)
	{
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = false;
		m_YesButtonSwitchObject.IsOn = true;
		base.gameObject.SetActive(value: true);
		Open(TextKeys.Close, DeclineTermsSe2);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			OnClosePopup();
			return;
		}
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateRaidEventPopup(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		SingletonMonoBehaviour<WebviewManager>.Instance.LoadUrlBuiltInA(baseUrl + k_WebviewUrl, null);
	}

	protected virtual void InvokeEnterCallbackE()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Enter && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	/// <summary>
	/// Hidden like ShowTermsHiddenAllOn, but the page goes through DirectLoadUrl; an empty base
	/// accepts via AcceptTermsSe5Jmld.
	/// </summary>
	public void ShowTermsCheckedYesHidden(System.Action handler)
	{
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = true;
		m_YesButtonSwitchObject.IsOn = true;
		base.gameObject.SetActive(value: false);
		Open(TextKeys.Close, AcceptTermsSe4Elk);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			AcceptTermsSe5Jmld();
			return;
		}
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateToonBuiltIn(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(baseUrl + k_WebviewUrl, null);
	}

	/// <summary>
	/// Records Close and removes the web view with DestroyWebviewA.
	/// </summary>
	public void AcceptTermsSe5Close()
	{
		SoundManager.PlaySE(5u, false);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewA();
		Close();
	}

	/// <summary>
	/// Only the check box flips; the accept switch is reassigned its own value and keeps it.
	/// </summary>
	public void ToggleCheckYesSe1Alt()
	{
		SoundManager.PlaySE(1u, false);
		m_CheckBox.IsOn = !m_CheckBox.IsOn;
		m_YesButtonSwitchObject.IsOn = m_YesButtonSwitchObject.IsOn == true;
	}

	/// <summary>
	/// Same switch effect as ToggleCheckYesSe1Alt; only the second sound argument differs.
	/// </summary>
	public void ToggleCheckYesSe1Loop()
	{
		SoundManager.PlaySE(1u, true);
		m_CheckBox.IsOn = !m_CheckBox.IsOn;
		m_YesButtonSwitchObject.IsOn = m_YesButtonSwitchObject.IsOn == true;
	}

	public void ToggleCheckYesSe0Alt()
	{
		SoundManager.PlaySE(0u, false);
		m_CheckBox.IsOn = !m_CheckBox.IsOn;
		m_YesButtonSwitchObject.IsOn = m_YesButtonSwitchObject.IsOn == true;
	}

	public void DeclineTermsSe8Alt()
	{
		SoundManager.PlaySE(8u, false);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewA();
		Close();
	}

	protected virtual void InvokeCloseCallbackD()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Close && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	/// <summary>
	/// The close handler CancelTermsSe7 and the empty-base fallback AcceptTermsSe2Close both record
	/// Close.
	/// </summary>
	public void ShowTermsCheckedNoYesOn(System.Action handler)
	{
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = true;
		m_YesButtonSwitchObject.IsOn = false;
		base.gameObject.SetActive(value: true);
		Open(TextKeys.Close, CancelTermsSe7);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			AcceptTermsSe2Close();
			return;
		}
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateToonBuiltIn(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		SingletonMonoBehaviour<WebviewManager>.Instance.LoadUrlWithoutParams(baseUrl + k_WebviewUrl, null);
	}

	public void ToggleCheckYesSe0Flip()
	{
		SoundManager.PlaySE(0u, true);
		m_CheckBox.IsOn = !m_CheckBox.IsOn;
		m_YesButtonSwitchObject.IsOn = !m_YesButtonSwitchObject.IsOn;
	}

	/// <summary>
	/// Enter result with DestroyWebviewC teardown.
	/// </summary>
	public void AcceptTermsSe6()
	{
		SoundManager.PlaySE(6u, false);
		m_Event = PopupResult.Enter;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewC();
		Close();
	}

	/// <summary>
	/// Generic close with a Close result and Delete teardown. It is bound in Open(Action) and is
	/// the empty-base fallback for several entries.
	/// </summary>
	public void OnClosePopup()
	{
		SoundManager.PlaySE(3u, false);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		Close();
	}

	public void AcceptTermsSe7Loop()
	{
		SoundManager.PlaySE(7u, true);
		m_Event = PopupResult.Enter;
		SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		Close();
	}

	/// <summary>
	/// Records Close and removes the web view with DestroyWebviewB.
	/// </summary>
	public void DeclineTermsSe5()
	{
		SoundManager.PlaySE(5u, true);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewB();
		Close();
	}

	public void AcceptTermsSe3()
	{
		SoundManager.PlaySE(3u, true);
		m_Event = PopupResult.Enter;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewD();
		Close();
	}

	/// <summary>
	/// Close handler for ShowTermsCheckedOff and ShowTermsYesOnHiddenFallback; records Close.
	/// </summary>
	public void DeclineTermsSe2()
	{
		SoundManager.PlaySE(2u, true);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewC();
		Close();
	}

	/// <summary>
	/// Same body as InvokeEnterCallbackA.
	/// </summary>
	protected virtual void InvokeEnterCallbackF()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Enter && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	/// <summary>
	/// Records Enter. It is the close handler in ShowTermsBothOn and ShowTermsCheckedNoYesFallback,
	/// and the fallback in ShowTermsHiddenAllOn.
	/// </summary>
	public void AcceptTermsSe4()
	{
		SoundManager.PlaySE(4u, true);
		m_Event = PopupResult.Enter;
		SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		Close();
	}

	protected virtual void InvokeCloseCallbackE()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Close && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	/// <summary>
	/// Close handler for ShowTermsAllOff; records Close with DestroyWebviewA teardown.
	/// </summary>
	public void DeclineTermsSe3()
	{
		SoundManager.PlaySE(3u, true);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewA();
		Close();
	}

	protected virtual void InvokeEnterCallbackG()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Enter && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	public void AcceptTermsSe0()
	{
		SoundManager.PlaySE(0u, true);
		m_Event = PopupResult.Enter;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewA();
		Close();
	}

	public void AcceptTermsSe6Alt()
	{
		SoundManager.PlaySE(6u, true);
		m_Event = PopupResult.Enter;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewD();
		Close();
	}

	/// <summary>
	/// Both switches on and the page is loaded. The close button declines via DeclineTermsSe4,
	/// while an empty base accepts via AcceptTermsSe5Jmld.
	/// </summary>
	public void ShowTermsCheckedYesNoLoad(System.Action handler)
	{
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = true;
		m_YesButtonSwitchObject.IsOn = true;
		base.gameObject.SetActive(value: true);
		Open(TextKeys.Close, DeclineTermsSe4);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			AcceptTermsSe5Jmld();
			return;
		}
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateToonBuiltIn(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		SingletonMonoBehaviour<WebviewManager>.Instance.LoadUrlBuiltInA(baseUrl + k_WebviewUrl, null);
	}

	/// <summary>
	/// Both switches flip together, as in ToggleAgreeSwitches, with a different sound call.
	/// </summary>
	public void OnCheckBoxClick()
	{
		SoundManager.PlaySE(1u, false);
		m_CheckBox.IsOn = !m_CheckBox.IsOn;
		m_YesButtonSwitchObject.IsOn = !m_YesButtonSwitchObject.IsOn;
	}

	/// <summary>
	/// The base address comes from CdnBaseUrl. An empty value ends in a decline.
	/// </summary>
	public void ShowTermsCheckedYesFallbackAlt(System.Action handler)
	{
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = true;
		m_YesButtonSwitchObject.IsOn = true;
		base.gameObject.SetActive(value: true);
		// The bound handler and the fallback differ, but both record Close.
		Open(TextKeys.Close, DeclineTermsSe5Fkij);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			DeclineTermsSe4();
			return;
		}
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateToonBuiltIn(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		SingletonMonoBehaviour<WebviewManager>.Instance.LoadUrlBuiltInA(baseUrl + k_WebviewUrl, null);
	}

	/// <summary>
	/// Reassigns both switches their current values, so neither changes and only the sound plays.
	/// </summary>
	public void ToggleCheckYesSe0Match()
	{
		SoundManager.PlaySE(0u, false);
		m_CheckBox.IsOn = m_CheckBox.IsOn == true;
		m_YesButtonSwitchObject.IsOn = m_YesButtonSwitchObject.IsOn == true;
	}

	public void DeclineTermsSe3Alt()
	{
		SoundManager.PlaySE(3u, true);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewA();
		Close();
	}

	public void DeclineTermsSe7()
	{
		SoundManager.PlaySE(7u, true);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewB();
		Close();
	}

	protected virtual void InvokeEnterCallbackH()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Enter && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	/// <summary>
	/// The object is activated here. The view is built with CreateSettlementBuiltIn, and an empty
	/// base falls back to AcceptTermsSe2Close, which records Close.
	/// </summary>
	public void ShowTermsYesOffHidden(System.Action handler)
	{
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = true;
		m_YesButtonSwitchObject.IsOn = false;
		base.gameObject.SetActive(value: true);
		Open(TextKeys.Close, DeclineTermsSe4);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			AcceptTermsSe2Close();
			return;
		}
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateSettlementBuiltIn(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		SingletonMonoBehaviour<WebviewManager>.Instance.LoadUrlBuiltInA(baseUrl + k_WebviewUrl, null);
	}

	/// <summary>
	/// Both switches off, with OnClosePopup as both the close handler and the empty-base fallback.
	/// The page goes through DirectLoadUrl.
	/// </summary>
	public void Open(System.Action handler)
	{
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = false;
		m_YesButtonSwitchObject.IsOn = false;
		base.gameObject.SetActive(value: true);
		// This is a different two-argument overload, not a recursive call to this method.
		Open(TextKeys.Close, OnClosePopup);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			OnClosePopup();
			return;
		}
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateBuiltIn(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(baseUrl + k_WebviewUrl, null);
	}

	protected virtual void InvokeCloseCallbackF()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Close && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	/// <summary>
	/// Both switches start off. An empty CdnBaseUrl closes with a Close result.
	/// </summary>
	public void ShowTermsAllOff(System.Action handler)
	{
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = false;
		m_YesButtonSwitchObject.IsOn = false;
		base.gameObject.SetActive(value: true);
		Open(TextKeys.Close, DeclineTermsSe3);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			// DeclineTermsSe5Fkij records Close and tears down through DestroyWebviewD.
			DeclineTermsSe5Fkij();
			return;
		}
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateBuiltIn(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(baseUrl + k_WebviewUrl, null);
	}

	/// <summary>
	/// Leaves both switches as they are, like ToggleCheckYesSe0Match.
	/// </summary>
	public void ToggleCheckYesSe0Sync()
	{
		SoundManager.PlaySE(0u, false);
		m_CheckBox.IsOn = m_CheckBox.IsOn == true;
		m_YesButtonSwitchObject.IsOn = m_YesButtonSwitchObject.IsOn == true;
	}

	/// <summary>
	/// Runs the base teardown first, then invokes the stored callback only when m_Event is Enter
	/// and a callback was given. A Close result, or no finishing call at all, leaves it uncalled.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Enter && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	protected virtual void InvokeCloseCallbackG()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Close && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	protected virtual void InvokeCloseCallbackH()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Close && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	/// <summary>
	/// Same effect as DeclineTermsSe7.
	/// </summary>
	public void DeclineTermsSe7Loop()
	{
		SoundManager.PlaySE(7u, true);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewB();
		Close();
	}

	/// <summary>
	/// Records Enter and removes the web view through DestroyWebviewC.
	/// </summary>
	public void AcceptTermsSe7Jmld()
	{
		SoundManager.PlaySE(7u, false);
		m_Event = PopupResult.Enter;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewC();
		Close();
	}

	protected virtual void InvokeEnterCallbackI()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Enter && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	/// <summary>
	/// Enter result with Delete teardown.
	/// </summary>
	public void AcceptTermsSe5Loop()
	{
		SoundManager.PlaySE(5u, true);
		m_Event = PopupResult.Enter;
		SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		Close();
	}

	/// <summary>
	/// The close handler AcceptTermsSe4Elk is also the empty-base fallback here. The view is built
	/// with CreateRaidEventPopup and loaded with LoadUrlWithoutParams.
	/// </summary>
	public void ShowTermsCheckedYesOnHidden(System.Action handler)
	{
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = true;
		m_YesButtonSwitchObject.IsOn = true;
		base.gameObject.SetActive(value: true);
		Open(TextKeys.Close, AcceptTermsSe4Elk);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			AcceptTermsSe4Elk();
			return;
		}
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateRaidEventPopup(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		SingletonMonoBehaviour<WebviewManager>.Instance.LoadUrlWithoutParams(baseUrl + k_WebviewUrl, null);
	}

	/// <summary>
	/// Records Close with DestroyWebviewD teardown.
	/// </summary>
	public void DeclineTermsSe1()
	{
		SoundManager.PlaySE(1u, false);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewD();
		Close();
	}

	/// <summary>
	/// Fallback for ShowTermsCheckedYesOff and ShowTermsCheckedYesFallbackAlt, and close handler
	/// for ShowTermsCheckedYesNoLoad and ShowTermsYesOffHidden.
	/// </summary>
	public void DeclineTermsSe4()
	{
		SoundManager.PlaySE(4u, false);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewC();
		Close();
	}

	/// <summary>
	/// Fallback in ShowTermsCheckedYesHidden and ShowTermsCheckedYesNoLoad, and close handler in
	/// ShowTermsHiddenCheckOff; records Enter.
	/// </summary>
	public void AcceptTermsSe5Jmld()
	{
		SoundManager.PlaySE(5u, false);
		m_Event = PopupResult.Enter;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewC();
		Close();
	}

	protected virtual void InvokeCloseCallbackI()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Close && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	/// <summary>
	/// Close handler in ShowTermsCheckedYesFallbackAlt and fallback in ShowTermsAllOff; records
	/// Close.
	/// </summary>
	public void DeclineTermsSe5Fkij()
	{
		SoundManager.PlaySE(5u, true);
		m_Event = PopupResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewD();
		Close();
	}

	protected virtual void InvokeEnterCallbackJ()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Enter && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	protected virtual void InvokeCloseCallbackJ()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Close && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	protected virtual void InvokeCloseCallbackK()
	{
		base.OnDestroy();
		if (m_Event == PopupResult.Close && m_ClosePopupHandler != null)
		{
			m_ClosePopupHandler();
		}
	}

	/// <summary>
	/// The box starts unticked while the accept button starts on. An empty CdnBaseUrl accepts
	/// immediately.
	/// </summary>
	public void ShowTermsHiddenCheckOff(System.Action handler)
	{
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = false;
		m_YesButtonSwitchObject.IsOn = true;
		// Deactivated before Open, as in the other hidden entries.
		base.gameObject.SetActive(value: false);
		Open(TextKeys.Close, AcceptTermsSe5Jmld);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			AcceptTermsSe7Enter();
			return;
		}
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateUserLevelBuiltIn(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		SingletonMonoBehaviour<WebviewManager>.Instance.LoadUrlBuiltInA(baseUrl + k_WebviewUrl, null);
	}

	/// <summary>
	/// No switch changes; only the sound plays.
	/// </summary>
	public void ToggleCheckYesSe1Match()
	{
		SoundManager.PlaySE(1u, true);
		m_CheckBox.IsOn = m_CheckBox.IsOn == true;
		m_YesButtonSwitchObject.IsOn = m_YesButtonSwitchObject.IsOn == true;
	}

	/// <summary>
	/// Hidden, with box off and Yes on. The close handler DeclineTermsSe2 and the fallback
	/// DeclineTermsSe5 both record Close.
	/// </summary>
	public void ShowTermsYesOnHiddenFallback(System.Action handler)
	{
		m_ClosePopupHandler = handler;
		m_CheckBox.IsOn = false;
		m_YesButtonSwitchObject.IsOn = true;
		base.gameObject.SetActive(value: false);
		Open(TextKeys.Close, DeclineTermsSe2);
		string baseUrl = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(baseUrl))
		{
			DeclineTermsSe5();
			return;
		}
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateBuiltIn(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.Close, null, null);
		SingletonMonoBehaviour<WebviewManager>.Instance.LoadUrlBuiltInA(baseUrl + k_WebviewUrl, null);
	}

	/// <summary>
	/// Records Enter and removes the web view via DestroyWebviewB. It is the close handler and
	/// fallback for ShowTermsCheckedYesOnHidden, and the close handler for
	/// ShowTermsCheckedYesHidden.
	/// </summary>
	public void AcceptTermsSe4Elk()
	{
		SoundManager.PlaySE(4u, false);
		m_Event = PopupResult.Enter;
		SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebviewB();
		Close();
	}
}
