/*
 * On start, shows the session's current environment name, then a "Start" line, in a UI text.
 */
using UnityEngine;
using UnityEngine.UI;

// Unityのアプリケーション
public class DebugBoot : MonoBehaviour {
	public Text m_UserText;

	public string GetServerCdText() {
		return UserSession.CurrentEnvironment.ToString();
	}
	public void Start() {
		m_UserText.text = GetServerCdText() + "\nStart";
	}
}
