/*
 * Holds a serialized atlas reference and sprite name on a Unity component; both setters ignore
 * unchanged values, and changing the atlas re-applies the current name.
 */
using UnityEngine;


public class UIImageCustom : MonoBehaviour
{
    [SerializeField] private UnityUIAtlas m_Atlas;
    [SerializeField] private string m_SpriteName;

    public string SpriteName
    {
        get
        {
            return m_SpriteName;
        }
        set
        {
            // Null and empty are treated alike: after either, the field holds string.Empty.
            if (string.IsNullOrEmpty(value))
            {
                if (string.IsNullOrEmpty(m_SpriteName))
                {
                    return;
                }
                m_SpriteName = string.Empty;

            }
            else
            {
                if (m_SpriteName == value)
                {
                    return;

                }
                m_SpriteName = value;
            }
        }
    }

    public UnityUIAtlas Atlas
    {
        get
        {
            return m_Atlas;
        }
        set
        {
            if (m_Atlas == value)
            {
                return;
            }
            m_Atlas = value;
            if (!string.IsNullOrEmpty(m_SpriteName))
            {
                string spriteName = m_SpriteName;
                // Clearing first stops the SpriteName setter's equality check from returning early
                // when the same name is reassigned.
                m_SpriteName = string.Empty;
                SpriteName = spriteName;
            }
        }
    }
}
