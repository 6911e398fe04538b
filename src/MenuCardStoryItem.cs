using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// カードストーリー一覧の項目
/// One story of a card's story list (MenuCardStory): its number, title and list image, locked
/// until the story is open, with the new mark.
/// </summary>
public class MenuCardStoryItem : MonoBehaviour
{
	[SerializeField]
	[Header("--話数")]
	private Text m_Num;
	[SerializeField]
	[Header("--タイトル")]
	private Text m_Title;
	[SerializeField]
	[Header("--背景")]
	private Image m_BG;
	[SerializeField]
	[Header("--ボタン")]
	private MenuButtonContents m_Button;
	[SerializeField]
	[Header("--未開放")]
	private GameObject m_LockObj;
	[SerializeField]
	[Header("--New")]
	private GameObject m_NewObj;

	private List<ulong> m_uKey = new List<ulong>();

	private void OnDestroy()
	{
		for (int i = 0; i < m_uKey.Count; i++)
		{
			SpriteLoader.ReleaseResource(m_uKey[i]);
		}
	}

	public void Init(int _index, StoryCardData _data)
	{
		m_Button.buttonNum = _index;
		m_Num.text = _data.Number.ToString();
		m_Title.text = _data.Name;
		StartCoroutine(SpriteLoader.LoadSpriteByRecord(_data.ListImage, (ulong ukey, ResourceHandle obj, Sprite sp) =>
		{
			m_BG.sprite = sp;
			m_uKey.Add(ukey);
		}));
		if (m_LockObj != null)
		{
			m_LockObj.SetActive(!_data.IsOpen);
		}
		if (m_NewObj != null)
		{
			m_NewObj.SetActive(_data.IsNew);
		}
	}
}
