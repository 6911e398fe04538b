/*
 * Bridges Unity to Android Java classes for push registration and local notifications, then sends
 * the push token to the server. Awake creates the Java GCM manager and registers, and OnEnable
 * starts a poll that copies the Java registration id into PushTokenText once it is non-empty.
 * SendPushRegistPushToken waits for that token before posting it. The notification methods are
 * static and build a new Java handle on each call.
 */
using UnityEngine;
using System;
using System.Collections;

public class NativeAttachManager : SingletonMonoBehaviour<NativeAttachManager>
{
	private static AndroidJavaObject AJO;
	private string PushTokenText = string.Empty;

	public string PushToken { get { return PushTokenText; } }

	private static string GCM_SENDER_ID { get { return "YOUR_GCM_SENDER_ID"; } }

	public static void RunRegistGcm()
	{
		AJO = new AndroidJavaObject("jp.clinks.lib.gcm.GcmManager", GCM_SENDER_ID);
		AJO.Call("regist");
	}

	public static string GetRegisterationId()
	{
		if( AJO == null )
		{
			AJO = new AndroidJavaObject("jp.clinks.lib.gcm.GcmManager", GCM_SENDER_ID);
			RunRegistGcm();
		}
		// A null Java field comes back as an empty string, so callers always get a string.
		return AJO.Get<string>( "mRegisterationId" ) ?? string.Empty;
	}

	public static void SetNativeLocalNotification(int nkey, string msg, int time)
	{
		AndroidJavaObject notification = new AndroidJavaObject("jp.clinks.lib.notification.NotificationData", nkey, msg, time);
		AndroidJavaClass calMgr = new AndroidJavaClass("jp.clinks.lib.notification.NotificationManager");
		calMgr.CallStatic("send", notification);
	}

	public static void DeleteNativeLocalNotificationWithId(int nkey)
	{
		CallCancel(nkey);
	}

	public static void DeleteNativeLocalNotification()
	{
		// Cancels one notification per PushKind value, using its integer value as the key; keys
		// outside the enum are left alone.
		foreach(LocalPushManager.PushKind notif in System.Enum.GetValues(typeof(LocalPushManager.PushKind))){
			CallCancel((int)notif);
		}
	}

	public static void CallCancel( int nkey )
	{
		AndroidJavaClass notificationManager = new AndroidJavaClass("jp.clinks.lib.notification.NotificationManager");
		notificationManager.CallStatic("cancel", nkey);
	}

	public static int CheckNaitiveNotificationDelay(int nkey)
	{
		AndroidJavaClass notificationManager = new AndroidJavaClass("jp.clinks.lib.notification.NotificationManager");
		return notificationManager.CallStatic<int>("getDelayTime", nkey);
	}

	public void SendPushRegistPushToken()
	{
		StartCoroutine(PushTokenRoutine());
	}

	private IEnumerator PushTokenRoutine()
	{
		// The timeout counts frame time: at 60 fps the loop gives up after about 600 frames, and
		// then sends no request.
		float waitTimer = 10f;
		while (string.IsNullOrEmpty(PushToken))
		{
			waitTimer -= Time.deltaTime;
			if (waitTimer <= 0f)
			{
				yield break;
			}
			yield return null;
		}
		Hashtable requestParams = new Hashtable();
		requestParams["userID"] = UserSession.CurrentSession;
		requestParams["deviceCode"] = GameConfig.SharedValue;
		requestParams["devicePushToken"] = PushToken;
		Api.Request("common/registPushToken", requestParams, new Action<object>(OnPushTokenResponse), null);
	}

	private void OnPushTokenResponse(object result)
	{
	}

	private IEnumerator IdPollRoutine()
	{
		while (string.IsNullOrEmpty(PushTokenText))
		{
			// The wait comes before the read, so the first read happens 5 seconds after enable;
			// each re-enable starts a new poll.
			yield return new WaitForSeconds(5f);
			PushTokenText = GetRegisterationId();
		}
		OnGetRegisterationId(PushTokenText);
	}

	private void OnGetRegisterationId(string registerationId)
	{
		PushTokenText = GetRegisterationId();
	}

	void Awake ()
	{
		// The sampled flag lets DontDestroyOnLoad run only when this call to base.Awake is the one
		// that set the shared instance.
		bool wasAlive = SharedInstanceSet;
		base.Awake ();
		if (!wasAlive && SharedInstanceSet) {
			UnityEngine.Object.DontDestroyOnLoad (this);
		}
		RunRegistGcm ();
	}

	void Start ()
	{

	}

	void Update ()
	{

	}

	void OnEnable ()
	{
		StartCoroutine(IdPollRoutine());
	}

	void OnDisable()
	{

	}
}
