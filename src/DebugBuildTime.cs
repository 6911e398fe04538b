/*
 * On start, writes the build time string into the serialized label, doing nothing when no label is
 * assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugBuildTime : MonoBehaviour {

    [SerializeField]
    private Text m_TimeLabel = null;

    // Use this for initialization
    void Start () {
        if (m_TimeLabel != null) {
            m_TimeLabel.text = BuildtimeInfo.DateTimeString();
        }
    }
}
