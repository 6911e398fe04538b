/*
 * Receives opened URLs and passes non-empty ones to MarvelousConnect.RecieveDataConnect.
 */
using UnityEngine;

// URL受信クラス
public class MyUrlReceiver : MonoBehaviour
{
    private void OnOpenUrl(string url)
    {
        if (string.IsNullOrEmpty(url) == false)
        {
            MarvelousConnect.RecieveDataConnect(url);
        }
    }
}
