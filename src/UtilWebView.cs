/*
 * Shows a native web view through WebMediator and fits it to a rectangle marked by two UI
 * transforms. Awake installs the mediator and clears its cache, Start and OnEnable show the view,
 * and OnDisable and OnDestroy hide it. Each frame, Update spins a loading indicator and resends
 * margins worked out from the corner transforms' screen positions, so Initialize should place
 * those transforms before the view is relied on. Delete runs the stored callback, then hides the
 * view.
 */
using System;
using UnityEngine;

public class UtilWebView : MonoBehaviour
{
	[SerializeField] private Camera uiCamera;
	[SerializeField] private Transform topLeft;
	[SerializeField] private Transform bottomRight;
	[SerializeField] private Transform closeButton;
	[SerializeField] private Transform loading;
	[SerializeField] private GameObject tweenParent;

	private Action callback;
	private float loadAngle;

	private void Awake()
	{
		WebMediator.Install();
		WebMediator.SetClearCache();
	}

	private void Update()
	{
		// Until the mediator exists, neither the spinner nor the margins are updated.
		if (WebMediator.Instance == null)
		{
			return;
		}
		
		// Kept in 0 to 1, so one full turn per second; 0.25 gives -90 degrees.
		loadAngle = Mathf.Repeat(loadAngle + Time.deltaTime, 1f);
		loading.localRotation = Quaternion.Euler(0f, 0f, -360f * (loadAngle / 1f));
		
		Vector3 screenPoint1 = uiCamera.WorldToScreenPoint(topLeft.position);
		Vector3 screenPoint2 = uiCamera.WorldToScreenPoint(bottomRight.position);
		
		int top    = (int)screenPoint1.x;
		int bottom = Screen.height - (int)screenPoint1.y;
		int left   = Screen.width - (int)screenPoint2.x;
		int right  = (int)screenPoint2.y;
		
		WebMediator.SetMargin(top, bottom, left, right);
	}

	public void UpdateTitle(string message)
	{
	}
	
	public void LoadUrl(string url)
	{
		WebMediator.LoadUrl(url);
		WebMediator.MakeTransparentWebViewBackground();
	}
	
	public void Initialize(Camera uiCamera, Vector3 topLeft, Vector3 bottomRight, Action callback, string title) 
	{
		this.callback = callback;
		this.uiCamera = uiCamera;
		// Insets the corners inward; a top-left of (0, 100) becomes (15, 35).
		this.topLeft.position = new Vector3(topLeft.x + 15f, (topLeft.y - 65f));
		this.bottomRight.position = new Vector3(bottomRight.x - 15f, (bottomRight.y + 15f));
		topLeft = new Vector3(topLeft.x, topLeft.y);
		bottomRight = new Vector3(bottomRight.x, bottomRight.y);
		closeButton.position = new Vector3(0f, bottomRight.y);
    }
	
	public void Delete()
	{
		if (callback != null)
		{
			callback();
		}
		OnDestroy() ; 
    }

	private void OnDestroy()
	{
		WebMediator.Hide(true);
	}

	private void OnDisable()
	{
		WebMediator.Hide(true);
	}
	
	private void OnEnable()
	{
		WebMediator.Show();
	}
	
	private void Start()
	{
		WebMediator.Show();
		tweenParent.transform.localScale = new Vector3(0f, 0f, 1f);
	}
}
