/*
 * Shows a localized string on the sibling Text component, looked up by key through TextLocalizer
 * at Start and again whenever SetText changes the key.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class DownLoadTextGUI : MonoBehaviour
{
    [Header("--テキストキー")]
    [SerializeField]
    string m_Key;
    #region Property
	
	public string Key              { get { return m_Key; }    set { m_Key = value; } }

    public UnityEngine.UI.Text TextComponent {
        get {
            // Looks up the Text once and caches it for later calls.
            return thisText ?? (thisText = GetComponent<UnityEngine.UI.Text>());
        }
    }
    #endregion
    UnityEngine.UI.Text thisText;

    private void Start()
    {
        UpdatText();
    }

	public void UpdatText()
    {
        if (!TextComponent)
        {
            return;
        }
        // An unknown key leaves the displayed text unchanged.
        if(!TextLocalizer.ContainsKey(m_Key))
        {
            return;
        }

        string temp = TextLocalizer.GetText(m_Key, string.Empty);
        if (temp != string.Empty)
        {
            TextComponent.text = temp;
        }
        TextComponent.text = temp;
    }

    public void SetText(string key)
    {
        // Passing the current key returns early without refreshing.
        if (m_Key == key) return;
        m_Key = key;
        UpdatText();
    }
}
