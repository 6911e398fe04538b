using UnityEngine;

/// <summary>
/// Body of the SNS share popup when a share reward is offered: shows whether the reward was
/// already received.
/// </summary>
public class OptionSnsContents : MonoBehaviour
{
	[Header("--報酬受取済み")]
	[SerializeField]
	private GameObject m_Received;

	[Header("--報酬未受取")]
	[SerializeField]
	private GameObject m_NotReceived;

	public void Init(bool isReceived)
	{
		m_Received.SetActive(isReceived);
		m_NotReceived.SetActive(!isReceived);
	}
}
