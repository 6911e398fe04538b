/*
 * Fills one event story list entry from a StoryEventRecord: button index, subtitle, title, an
 * asynchronously loaded background sprite and a blinking marker for new entries. Each sprite key
 * from SpriteLoader is kept so OnDestroy can release it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// イベントストーリーアイテム
/// </summary>
public class MenuEventStoryItem : MonoBehaviour
{
	[SerializeField]
    [Header("--話数")]
    private Text              m_Num;
	[SerializeField]
	[Header("--タイトル")]
	private Text              m_Title;
    [SerializeField]
    [Header("--背景")]
    private Image             m_BG;
    [SerializeField]
    [Header("--ボタン")]
    private MenuButtonContents m_Button;
    [SerializeField]
    [Header("--ボタン")]
    private UtilObjectMove m_NewObj;

	/// <summary>
	/// Keys of sprites loaded for this item, released one by one in OnDestroy.
	/// </summary>
	private List<System.UInt64> m_uKey	= new List<ulong>();

	private void OnDestroy()
	{
		for (int i = 0; i < m_uKey.Count; i++)
		{
			SpriteLoader.ReleaseResource(m_uKey[i]);
		}
	}

	public void Init(int _index, StoryEventRecord _data)
	{
		m_Button.buttonNum = _index;
       
        m_Num.text = _data.SubTitle;
		m_Title.text = _data.Title;
		
		// The coroutine runs on this component, so the sprite and its key arrive later, not before
		// Init returns.
		StartCoroutine(SpriteLoader.LoadSpriteByRecord(_data.ListImage, (ulong ukey, ResourceHandle obj, Sprite sp) =>
		{
			m_BG.sprite = sp;
			m_uKey.Add(ukey);
		}));

		//---新規フラグ
		m_NewObj.gameObject.SetActive(_data.IsNew);
		// Blinking starts only for new entries, whose marker was just made visible.
		if (_data.IsNew)
		{
			m_NewObj.Blink(0.5f, null);
		}
	}
}
