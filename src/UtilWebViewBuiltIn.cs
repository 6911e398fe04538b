using UnityEngine;

/// <summary>
/// Use this for a webview that's native to each store
/// </summary>
public class UtilWebViewBuiltIn : UtilWebViewBase
{
	public override void OnNetworkStatusChanged(string message)
	{
	}

	/// <summary>
	/// Runs the callback and closes the webview.
	/// </summary>
	public void CloseWebViewWithCallback()
	{
		// The callback is optional; a null onClosed is skipped. It runs before closing, so it
		// still sees webViewOpen as true.
		if (onClosed != null)
		{
			onClosed();
		}

		CloseAndHideWebView();
	}

	/// <summary>
	/// Runs the callback and opens the webview.
	/// </summary>
	public void OpenWebViewWithCallback()
	{
		// Despite the field name, onClosed also runs here, before the view is opened.
		if (onClosed != null)
		{
			onClosed();
		}

		OpenWebViewOverlay();
	}

	public override void OnOrientationChanged(string message)
	{
	}

	/// <summary>
	/// Initialize the specified camera, corners and action.
	/// </summary>
	public void ConfigureAndOpenWebView(
			Camera camera,
			Vector3 topLeftPosition,
			Vector3 bottomRightPosition,
			System.Action action,
			string message)
	{
		// Calling again replaces the earlier callback, it does not add to it.
		onClosed = action;
		
		this.uiCamera = camera;
		
		// The flag is set to open, but the view is not shown here; showing comes from Start or
		// OnEnable.
		WebviewManager.webViewOpen = true;
		
		// The z component is dropped and set to 0, so only x and y of the given positions are
		// used, in the parent's local space.
		this.topLeft.localPosition		= new Vector3(topLeftPosition.x, topLeftPosition.y);
		this.bottomRight.localPosition	= new Vector3(bottomRightPosition.x, bottomRightPosition.y);
	}

	public override void OnAppResumed(string message)
	{
	}

	/// <summary>
	/// Runs the callback and closes the webview.
	/// </summary>
	public void Delete()
	{
		if (onClosed != null)
		{
			onClosed();
		}

		TerminateWebView();
	}

	/// <summary>
	/// Show the webview
	/// </summary>
	void Start()
	{
		// Start runs once after the first OnEnable, so Show is called a second time on first
		// activation.
		WebMediator.Show();
	}

	/// <summary>
	/// Runs the callback and closes the webview.
	/// </summary>
	public void TerminateWebViewWithCallback()
	{
		if (onClosed != null)
		{
			onClosed();
		}

		TerminateWebView();
	}

	public override void UpdateTitle(string message)
	{
	}

	/// <summary>
	/// Initialize the specified camera, corners and action.
	/// </summary>
	public void Initialize(
			Camera camera,
			Vector3 topLeftPosition,
			Vector3 bottomRightPosition,
			System.Action action,
			string message)
	{
		onClosed = action;
		
		this.uiCamera = camera;
		
		// The flag is set to open before the corners are placed, so the margins follow on the next
		// Update.
		WebviewManager.webViewOpen = true;
		
		this.topLeft.localPosition		= new Vector3(topLeftPosition.x, topLeftPosition.y);
		this.bottomRight.localPosition	= new Vector3(bottomRightPosition.x, bottomRightPosition.y);
	}

	/// <summary>
	/// Runs the callback and hides the webview.
	/// </summary>
	public void DismissWebViewWithCallback()
	{
		if (onClosed != null)
		{
			onClosed();
		}

		DismissWebView();
	}
}
