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

	/// <summary>A BP or stone change (a BP recovery on the main menu) redraws the header at once, as it does the shared CommonUI header.</summary>
	private void OnEnable()
	{
		UserSession.OnStatusChanged += HeaderItemUpdate;
		UserSession.OnStoneChanged += HeaderItemUpdate;
	}

	private void OnDisable()
	{
		UserSession.OnStatusChanged -= HeaderItemUpdate;
		UserSession.OnStoneChanged -= HeaderItemUpdate;
	}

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
