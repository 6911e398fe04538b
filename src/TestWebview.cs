/*
 * Opens a popup web view titled "Title" with no message handler, then loads a fixed page.
 */
using System;
using UnityEngine;

public class TestWebview : MonoBehaviour
{
    void Start ()
    {
        WebviewManager.Instance.CreatePopup ("Title", GameConfig.WebviewPrefabPath, (Action<WebMediatorMessage>)null, () =>
        {
        });
        WebviewManager.Instance.LoadUrl ("https://www.google.co.jp/");
    }
}
