using UnityEngine;
using UnityEngine.UI;

public class GachaGroupBtn : MonoBehaviour
{
	[SerializeField]
	private Text m_GachaNameLbl;

	[SerializeField]
	private Text m_GachaEventNameLbl;

	[SerializeField]
	private GameObject m_NewIcon;

	[SerializeField]
	private Image m_BtnImg;

	[SerializeField]
	private Button m_BtnComponent;

	[SerializeField]
	private UnityUIAtlas m_GachaUIAtlas;

	/// <summary>
	/// Mirrors the last value passed to SetNewIcon, so callers can read the icon state without
	/// checking the GameObject; false until SetNewIcon is called.
	/// </summary>
	public bool NewIconShown { get; private set; }

	public void SetBtn(string name, bool isEvent = false)
	{
		// Only one label is visible at a time; the hidden label keeps its previous text.
		this.m_GachaNameLbl.gameObject.SetActive(!isEvent);
		this.m_GachaEventNameLbl.gameObject.SetActive(isEvent);
		if (isEvent)
		{
			this.m_GachaEventNameLbl.text = name;
		}
		else
		{
			this.m_GachaNameLbl.text = name;
		}
	}

	public void SetNewIcon(bool isShown)
	{
		this.m_NewIcon.SetActive(isShown);
		this.NewIconShown = isShown;
	}

	public void SetActiveImg(bool isActive)
	{
		if (isActive)
		{
			ImageExtensions.SetSpriteFromAtlas(this.m_BtnImg, this.m_GachaUIAtlas, string.Format("gch_btn_tab_{0}", "on"), false);
			// The active tab stops taking clicks until SetActiveImg(false) enables the button
			// again.
			this.m_BtnComponent.enabled = false;
		}
		else
		{
			ImageExtensions.SetSpriteFromAtlas(this.m_BtnImg, this.m_GachaUIAtlas, string.Format("gch_btn_tab_{0}", "off"), false);
			this.m_BtnComponent.enabled = true;
		}
	}
}
