using UnityEngine;

/// <summary>
/// Utility base class for managing a native webview in Unity.
/// </summary>
public class UtilWebViewBase : MonoBehaviour
{
	/// <summary>
	/// The camera displaying the UI.
	/// </summary>
	[SerializeField]
	protected Camera uiCamera;
	
	/// <summary>
	/// Root position on top left corner.
	/// </summary>
	[SerializeField]
	protected Transform topLeft;

	/// <summary>
	/// Bottom right corner.
	/// </summary>
	[SerializeField]
	protected Transform bottomRight;

	/// <summary>
	/// Loading icon.
	/// </summary>
	[SerializeField]
	protected Transform loading;

	/// <summary>
	/// Tween parent.
	/// </summary>
	[SerializeField]
	protected GameObject tweenParent;

	/// <summary>
	/// Callback invoked before the webview is closed or opened.
	/// </summary>
	protected System.Action onClosed;
	
	/// <summary>
	/// The loading animation rotation.
	/// </summary>
	protected float spinTime;

	/// <summary>
	/// The url of the current page.
	/// </summary>
	public string loadUrl;

	/// <summary>
	/// Unity fires web view open
	/// </summary>
	protected void OpenWebView()
	{
		// The flag is set before the view is shown, so code reading it in the same frame already
		// sees it open.
		WebviewManager.webViewOpen = true;
		
		WebMediator.Hide(false);
	}

	/// <summary>
	/// Unity fires web view open
	/// </summary>
	protected void ResumeWebView()
	{
		WebviewManager.webViewOpen = true;
		
		WebMediator.Hide(false);
	}

	/// <summary>
	/// Marks the web view open while keeping it hidden
	/// </summary>
	protected void OpenWebViewHidden()
	{
		WebviewManager.webViewOpen = true;
		
		// The view is marked open yet kept hidden, so webViewOpen alone does not mean the view is
		// visible.
		WebMediator.Hide(true);
	}

	/// <summary>
	/// Stores the url and loads the given page.
	/// </summary>
	public void LoadPageUrl(string url, string iHtmlFilePath)
	{
		// loadUrl keeps the url argument, but the page actually loaded is iHtmlFilePath, so the
		// two can differ.
		loadUrl = url;
		WebMediator.LoadUrl( iHtmlFilePath );
		// The transparent background is requested after each load call, so content behind the view
		// shows through transparent page areas.
		WebMediator.MakeTransparentWebViewBackground();
	}

	public virtual void OnPageStarted(string message)
	{
		//Do nothing.
	}

	public virtual void OnPageFinished(string message)
	{
		//Do nothing.
	}

	/// <summary>
	/// Stores the url and loads the given page.
	/// </summary>
	public void RequestPageLoad(string url, string iHtmlFilePath)
	{
		loadUrl = url;
		WebMediator.LoadUrl( iHtmlFilePath );
		WebMediator.MakeTransparentWebViewBackground();
	}

	/// <summary>
	/// Unity fires web view close
	/// </summary>
	protected void CloseWebView()
	{
		WebviewManager.webViewOpen = false;
		
		WebMediator.Hide(true);
	}

	/// <summary>
	/// Stores the url and loads the given page.
	/// </summary>
	public void StartPageLoad(string url, string iHtmlFilePath)
	{
		loadUrl = url;
		WebMediator.LoadUrl( iHtmlFilePath );
		WebMediator.MakeTransparentWebViewBackground();
	}

	public virtual void OnLoadError(string message)
	{
		//Do nothing.
	}

	public virtual void OnUrlChanged(string message)
	{
		//Do nothing.
	}

	/// <summary>
	/// Stores the url and loads the given page.
	/// </summary>
	public void BeginUrlLoad(string url, string iHtmlFilePath)
	{
		loadUrl = url;
		WebMediator.LoadUrl( iHtmlFilePath );
		WebMediator.MakeTransparentWebViewBackground();
	}

	/// <summary>
	/// Unity fires web view close
	/// </summary>
	protected void DismissWebView()
	{
		WebviewManager.webViewOpen = false;
		
		// This clears the open flag and hides the view, so it is not visible while marked closed.
		WebMediator.Hide(true);
	}

	/// <summary>
	/// Unity fires web view close
	/// </summary>
	protected void SuspendWebView()
	{
		WebviewManager.webViewOpen = false;
		
		WebMediator.Hide(true);
	}

	public virtual void OnJsMessage(string message)
	{
		//Do nothing.
	}

	/// <summary>
	/// Unity fires web view close
	/// </summary>
	protected void ShutdownWebView()
	{
		WebviewManager.webViewOpen = false;
		
		WebMediator.Hide(true);
	}

	/// <summary>
	/// Unity fires web view open
	/// </summary>
	protected void OpenWebViewPanel()
	{
		WebviewManager.webViewOpen = true;
		
		WebMediator.Hide(false);
	}

	/// <summary>
	/// Unity fires web view close
	/// </summary>
	protected void CloseAndHideWebView()
	{
		WebviewManager.webViewOpen = false;
		
		WebMediator.Hide(true);
	}

	/// <summary>
	/// Unity fires web view close
	/// </summary>
	protected void DisposeWebView()
	{
		WebviewManager.webViewOpen = false;
		
		WebMediator.Hide(true);
	}

	/// <summary>
	/// Unity fires web view open
	/// </summary>
	protected void OpenWebViewOverlay()
	{
		WebviewManager.webViewOpen = true;
		
		WebMediator.Hide(false);
	}

	/// <summary>
	/// Unity fires web view close
	/// </summary>
	protected void CloseWebViewPanel()
	{
		WebviewManager.webViewOpen = false;
		
		WebMediator.Hide(true);
	}

	/// <summary>
	/// Spins the loading icon and fits the webview between the corners.
	/// </summary>
	void Update()
	{
		// WebMediator.Instance is checked because the margins and spin below are only meaningful
		// once the native view exists; until then the frame is skipped entirely, including the
		// icon spin.
		if (WebMediator.Instance == null)
		{
			return;
		}
		
		// spinTime stays in [0, 1) seconds, so one full turn takes one second. For example 0.98
		// plus a 0.05 frame gives 0.03, not 1.03.
		spinTime = Mathf.Repeat(spinTime + Time.deltaTime, 1f);
		
		// The negative angle turns the icon clockwise; at spinTime 0.25 the rotation is -90
		// degrees about z.
		loading.localRotation = Quaternion.Euler(
			0f,
			0f,
			-360f * (spinTime / 1f)
		);
		
		// Both anchors are projected every frame, so moving or animating them, or a change of
		// screen size, re-fits the web view on the next frame.
		Vector3 topLeftUIPosition = uiCamera.WorldToScreenPoint(topLeft.position);
		Vector3 bottomRightUIPosition = uiCamera.WorldToScreenPoint(bottomRight.position);
		 
		// Margins are left, top, right, bottom in pixels. Screen space has y growing upward, so
		// top is measured down from Screen.height while bottom is the raw y. For example, on a
		// 1080x1920 screen with top left at (100, 1700) and bottom right at (980, 200), the
		// margins are 100, 220, 100, 200.
		WebMediator.SetMargin(
			(int)(topLeftUIPosition.x),
			Screen.height - (int)(topLeftUIPosition.y),
			Screen.width -(int)(bottomRightUIPosition.x),
			(int)(bottomRightUIPosition.y)
		);
	}

	public virtual void OnConnectivityChanged(string message)
	{
		//Do nothing.
	}

	/// <summary>
	/// Unity fires web view close
	/// </summary>
	protected void TerminateWebView()
	{
		WebviewManager.webViewOpen = false;
		
		WebMediator.Hide(true);
	}

	public virtual void OnNativeMessage(string message)
	{
		//Do nothing.
	}

	/// <summary>
	/// Stores the url and loads the given page.
	/// </summary>
	public void NavigateWebViewUrl(string url, string iHtmlFilePath)
	{
		loadUrl = url;
		WebMediator.LoadUrl( iHtmlFilePath );
		WebMediator.MakeTransparentWebViewBackground();
	}

	public virtual void OnPopupOpened(string message)
	{
		//Do nothing.
	}

	public virtual void OnPopupClosed(string message)
	{
		//Do nothing.
	}

	/// <summary>
	/// Unity fires web view open
	/// </summary>
	protected void ShowWebViewLayer()
	{
		WebviewManager.webViewOpen = true;
		
		WebMediator.Hide(false);
	}

	void OnEnable()
	{
		// Each time the component is enabled the view is shown again, although webViewOpen is left
		// as it was.
		WebMediator.Show();
	}

	public virtual void OnScriptResult(string message)
	{
		//Do nothing.
	}

	public virtual void OnCookiesUpdated(string message)
	{
		//Do nothing.
	}

	/// <summary>
	/// Unity fires web view open
	/// </summary>
	protected void OpenWebViewFrame()
	{
		WebviewManager.webViewOpen = true;
		
		WebMediator.Hide(false);
	}

	/// <summary>
	/// Unity fires web view open
	/// </summary>
	protected void OpenWebViewBackdrop()
	{
		WebviewManager.webViewOpen = true;
		
		WebMediator.Hide(false);
	}

	public virtual void OnResourceLoaded(string message)
	{
		//Do nothing.
	}

	/// <summary>
	/// Unity fires web view open
	/// </summary>
	protected void EnableWebViewFrame()
	{
		WebviewManager.webViewOpen = true;
		
		WebMediator.Hide(false);
	}

	public virtual void UpdateTitle(string message)
	{
		//Do nothing.
	}

	// Text hooks a web view with its own frame may take (the popup does); here they do nothing.
	public virtual void OnDescriptionChanged(string message) { }
	public virtual void OnFooterChanged(string message) { }
	public virtual void OnHintChanged(string message) { }
	public virtual void OnBodyChanged(string message) { }
	public virtual void OnButtonLabelChanged(string message) { }
	public virtual void OnMessageChanged(string message) { }
	public virtual void OnSubtitleChanged(string message) { }

	/// <summary>
	/// Installs the webview and clears its cache.
	/// </summary>
	void Awake()
	{
		// Install must run before any other WebMediator call; Awake runs before OnEnable, so the
		// Show in OnEnable comes after it.
		WebMediator.Install();
		// The cache is cleared once per component instance, when it awakes.
		WebMediator.SetClearCache();
	}

	public virtual void OnProgressChanged(string message)
	{
		//Do nothing.
	}

	/// <summary>
	/// Unity fires web view close
	/// </summary>
	protected void CloseWebViewLayer()
	{
		WebviewManager.webViewOpen = false;
		
		WebMediator.Hide(true);
	}

	/// <summary>
	/// Stores the url and loads the given page.
	/// </summary>
	public void NavigateToPage(string url, string iHtmlFilePath)
	{
		loadUrl = url;
		WebMediator.LoadUrl( iHtmlFilePath );
		WebMediator.MakeTransparentWebViewBackground();
	}

	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable()
	{
		// Disabling only hides the view; webViewOpen keeps its value, unlike OnDestroy which also
		// clears it.
		WebMediator.Hide(true);
	}

	public virtual void OnAppPaused(string message)
	{
		//Do nothing.
	}

	/// <summary>
	/// Stores the url and loads the given page.
	/// </summary>
	public void LoadPageFromUrl(string url, string iHtmlFilePath)
	{
		loadUrl = url;
		WebMediator.LoadUrl( iHtmlFilePath );
		WebMediator.MakeTransparentWebViewBackground();
	}

	/// <summary>
	/// Stores the url and loads the given page.
	/// </summary>
	public void OpenPageUrl(string url, string iHtmlFilePath)
	{
		loadUrl = url;
		WebMediator.LoadUrl( iHtmlFilePath );
		WebMediator.MakeTransparentWebViewBackground();
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy()
	{
		// The shared flag is cleared here so that destroying the overlay never leaves
		// WebviewManager reporting an open view.
		WebviewManager.webViewOpen = false;
		
		WebMediator.Hide(true);
	}

	/// <summary>
	/// Stores the url and loads the given page.
	/// </summary>
	/// <param name="url">HTTP address</param>
	public void LoadUrl(string url, string iHtmlFilePath )
	{
		loadUrl = url;
		WebMediator.LoadUrl( iHtmlFilePath );
		WebMediator.MakeTransparentWebViewBackground();
	}

	/// <summary>
	/// Stores the url and loads the given page.
	/// </summary>
	public void LoadRemoteUrl(string url, string iHtmlFilePath)
	{
		loadUrl = url;
		WebMediator.LoadUrl( iHtmlFilePath );
		WebMediator.MakeTransparentWebViewBackground();
	}

	public virtual void OnHistoryChanged(string message)
	{
		//Do nothing.
	}

	/// <summary>
	/// Unity fires web view close
	/// </summary>
	protected void DismissWebViewScreen()
	{
		WebviewManager.webViewOpen = false;
		
		WebMediator.Hide(true);
	}

	/// <summary>
	/// Unity fires web view close
	/// </summary>
	protected void CloseWebViewSurface()
	{
		WebviewManager.webViewOpen = false;
		
		WebMediator.Hide(true);
	}

	/// <summary>
	/// Unity fires web view open
	/// </summary>
	protected void ReopenWebViewSurface()
	{
		WebviewManager.webViewOpen = true;
		
		WebMediator.Hide(false);
	}

	public virtual void OnRedirect(string message)
	{
		//Do nothing.
	}

	public virtual void OnFileChooser(string message)
	{
		//Do nothing.
	}

	/// <summary>
	/// Stores the url and loads the given page.
	/// </summary>
	public void NavigateWebPage(string url, string iHtmlFilePath)
	{
		loadUrl = url;
		WebMediator.LoadUrl( iHtmlFilePath );
		WebMediator.MakeTransparentWebViewBackground();
	}

	public virtual void OnNetworkStatusChanged(string message)
	{
		//Do nothing.
	}

	public virtual void OnOrientationChanged(string message)
	{
		//Do nothing.
	}

	public virtual void OnAppResumed(string message)
	{
		//Do nothing.
	}
}
