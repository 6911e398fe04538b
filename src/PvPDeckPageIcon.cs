/*
 * Shows a row of page indicator icons with exactly one highlighted. Init loads the on and off
 * sprites from the atlas and creates num copies of the icon prefab as children at zero local
 * position and unit scale, with the first one on. PageSet then turns on only the icon whose index
 * equals page. Init must run before PageSet, since PageSet walks m_Icons.
 */
using UnityEngine;

using UnityEngine.UI;

public class PvPDeckPageIcon : MonoBehaviour
{
    //---------------
    private const string SPR_NAME_ICON_ON = "btl_unit_icon_on";
    private const string SPR_NAME_ICON_OFF = "btl_unit_icon_off";

    //---------------
    [SerializeField]
    private Image m_IconOrigin = null;

    [SerializeField]
    private UnityUIAtlas m_UnityAtlas = null;

    private Image[] m_Icons;

    //--------------
    private Sprite m_SpriteOn;
    private Sprite m_SpriteOff;

    //----------------
    public void Init(int num)
    {
        m_SpriteOn = m_UnityAtlas.GetSprite(SPR_NAME_ICON_ON);
        m_SpriteOff = m_UnityAtlas.GetSprite(SPR_NAME_ICON_OFF);

        m_Icons = new Image[num];

        Transform origin = transform;

        for (int i = 0; i < num; i++)
        {
            m_Icons[i] = Instantiate(m_IconOrigin) as Image;

            Transform trns = m_Icons[i].transform;

            trns.SetParent(origin);
            trns.localPosition = Vector3.zero;
            trns.localScale = Vector3.one;

            m_Icons[i].sprite = (i == 0) ? m_SpriteOn : m_SpriteOff;
        }
    }

    public void PageSet(int page)
    {
        for (int i = 0; i < m_Icons.Length; i++)
        {
            // A page outside 0 to num-1 leaves every icon off.
            m_Icons[i].sprite = (page == i) ? m_SpriteOn : m_SpriteOff;
        }
    }
}
