// Stand-in for the WebMediator web view plugin: no page is shown. It keeps what the game reads back:
// the URL loaded, whether the view is visible, its margins, and the messages a page sent (a queue).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WebMediator : MonoBehaviour
{
    public static WebMediator Instance { get; private set; }
    public static string url { get; private set; }
    public static bool visible { get; private set; }
    public static bool transparent { get; private set; }
    public static int[] margins { get; private set; } = new int[4];

    static readonly Queue<WebMediatorMessage> messages = new Queue<WebMediatorMessage>();

    public static void Install()
    {
        if (Instance != null) return;
        var go = new GameObject("WebMediator");
        DontDestroyOnLoad(go);
        Instance = go.AddComponent<WebMediator>();
    }

    /// <summary>Keeps the page's address and logs it (no page is shown).</summary>
    public static void LoadUrl(string url) { WebMediator.url = url; Debug.Log("[webview] " + url); }

    public static void Show() { visible = true; }

    /// <summary>Hides the view; clearing also drops the page that was loaded.</summary>
    public static void Hide(bool clear)
    {
        visible = false;
        if (clear) url = null;
    }

    public static void MakeTransparentWebViewBackground() { transparent = true; }

    public static void SetMargin(int left, int top, int right, int bottom) { margins = new[] { left, top, right, bottom }; }

    public static void SetClearCache() { messages.Clear(); }

    /// <summary>Takes the oldest message a page sent, or null.</summary>
    public static WebMediatorMessage PollMessage() { return messages.Count > 0 ? messages.Dequeue() : null; }

    /// <summary>What a page does when it calls out to the game: queues a message ("scheme:path?key=value&...").</summary>
    public static void SendFromPage(string rawMessage) { messages.Enqueue(new WebMediatorMessage(rawMessage)); }
}

/// <summary>A message from a page: "scheme:path?key=value&key=value" split into path and args.</summary>
public class WebMediatorMessage
{
    public string path;
    public Hashtable args = new Hashtable();

    public WebMediatorMessage(string rawMessage)
    {
        string s = rawMessage ?? string.Empty;
        int colon = s.IndexOf(':');
        int query = s.IndexOf('?');
        if (colon >= 0 && (query < 0 || colon < query)) s = s.Substring(colon + 1);
        query = s.IndexOf('?');
        path = query >= 0 ? s.Substring(0, query) : s;
        if (query < 0) return;
        foreach (string pair in s.Substring(query + 1).Split('&'))
        {
            if (pair.Length == 0) continue;
            int eq = pair.IndexOf('=');
            string key = Uri.UnescapeDataString(eq >= 0 ? pair.Substring(0, eq) : pair);
            args[key] = eq >= 0 ? Uri.UnescapeDataString(pair.Substring(eq + 1)) : string.Empty;
        }
    }
}
