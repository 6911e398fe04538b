using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The parts of the profile page shown for another player: name, level, last login, the friend
/// type mark, and the follow buttons (images and labels by button index).
/// </summary>
public class FriendProfilePageUI : MonoBehaviour
{
	public Text m_UserNameLbl;

	public Text m_UserLevelLbl;

	public Text m_LastLoginLbl;

	public Image m_FriendTypeImg;

	public Image[] m_BtnImgs;

	public Text[] m_Labels;
}
