/*
 * Shows an army tab icon whose off and on sprites are looked up in the atlas by zero-padded army
 * ID, and swaps between them when selection changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmyIcon : MonoBehaviour {

    [SerializeField, Header("--キャラ画像")]
    private Image m_CharaImage;
    [SerializeField, Header("選択中画像")]
    private Image m_ActiveImage;
    [SerializeField, Header("アトラス")]
    private UnityUIAtlas m_Atlas;
    [SerializeField, Header("--ボタンコンテンツ")]
    private MenuButtonContents m_Button;

    private const string ARMY_ICON_ON_FORMAT = "com_btn_tab_on_{0}";
    private const string ARMY_ICON_OFF_FORMAT = "com_btn_tab_off_{0}";

    public void Init(int _num, uint _armyID)
    {
        m_Button.buttonNum = _num;
        // ID 7 becomes "com_btn_tab_off_007"; IDs above 999 print more digits.
        m_CharaImage.sprite = m_Atlas.GetSprite(string.Format(ARMY_ICON_OFF_FORMAT,_armyID.ToString("000")));
        m_ActiveImage.sprite = m_Atlas.GetSprite(string.Format(ARMY_ICON_ON_FORMAT,_armyID.ToString("000")));
    }

    public void SetSellect(bool isSelect)
    {
        // Selected shows only the on image and disables the button component; unselected reverses
        // both.
        m_ActiveImage.enabled = isSelect;
        m_CharaImage.enabled = !isSelect;
        m_Button.button.enabled = !isSelect;
    }

}
