using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu's own header: the player's nickname, BP and stones, read from UserSession.
/// </summary>
public class MainMenuHeader : MonoBehaviour
{
	[SerializeField]
	private Text m_UserNameLbl = null;

	[SerializeField]
	private Text m_BpLbl = null;

	[SerializeField]
	private Text m_StoneNumLbl = null;

	/// <summary>Redraws every item of the header.</summary>
	public void HeaderItemUpdate()
	{
		OnUpdateUserData();
		OnUpdateStoneCount();
		m_BpLbl.text = UserSession.CurrentBp + "/" + UserSession.MaxBp;
	}

	public void OnUpdateUserData()
	{
		m_UserNameLbl.text = UserSession.UserNickname;
	}

	public void OnUpdateStoneCount()
	{
		m_StoneNumLbl.text = NumberFormatter.NumericalString(UserSession.StoneCount);
	}
}
