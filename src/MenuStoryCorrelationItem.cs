/*
 * Shows one union's page in the story correlation menu: the union's name, description and tinted
 * crest, a row of its characters, and the selected character's profile or list of related
 * characters. Init supplies the per-page records, the union masters and a character lookup, and
 * must run before DispUpdate, which reads all three by page index. DispUpdate draws the page,
 * fills the union character row and selects its first character. Icon clicks then swap the
 * selected character or open a related one, and both icon rows reuse pooled CharaIcon copies
 * instead of destroying them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuStoryCorrelationItem : MonoBehaviour
{
	/// <summary>
	/// Filled with a zero-padded union id to name the crest sprite in the common atlas.
	/// </summary>
	private static readonly string CREST_FORMAT = "com_symbol_{0}";

	private static readonly float CREST_ALPHA = 0.1f;

	private static readonly string BUTTON_FORMAT = "com_btn_tab_{0}";

	private static readonly string UNION_FORMAT = "correlation_union_format";

	[SerializeField]
	[Header("--軍名")]
	private Text m_ArmyName;

	[SerializeField]
	[Header("--軍説明")]
	private Text m_ArmyDesc;

	[SerializeField]
	[Header("--立ち絵")]
	private Image m_CharaImage;

	[SerializeField]
	[Header("--家紋")]
	private Image m_CrestImage;

	[SerializeField]
	[Header("--お気に入りボタン画像")]
	private Image m_FavoImage;

	[SerializeField]
	[Header("--お気に入りボタン")]
	private Button m_ButtonFavo;

	[SerializeField]
	[Header("--キャラアイコン")]
	private CharaIcon m_CharaIcon;

	[SerializeField]
	[Header("--自軍アイコン親")]
	private MenuButtonGroup m_CharaIconPare;

	[SerializeField]
	[Header("--武将名")]
	[Header("--------------------")]
	private Text m_CharaName;

	[SerializeField]
	[Header("--武将説明")]
	private Text m_CharaDesc;

	[SerializeField]
	[Header("--関連武将アイコン親")]
	private MenuButtonGroup m_RelationIconPare;

	[SerializeField]
	[Header("--プロフィールRoot")]
	private GameObject m_ProfileRoot;

	[SerializeField]
	[Header("--関連武将Root")]
	private GameObject m_RelationRoot;

	[SerializeField]
	[Header("--プロフィールボタン")]
	private Image m_ButtonProfileImage;

	[SerializeField]
	[Header("--関連武将ボタン")]
	private Image m_ButtonRelatioImage;

	[SerializeField]
	[Header("--プロフィールボタンコンポーネント")]
	private Button m_ButtnProfile;

	[SerializeField]
	[Header("--関連武将ボタンコンポーネント")]
	private Button m_ButtonRelation;

	[SerializeField]
	[Header("--共通アトラス")]
	private UnityUIAtlas m_CommonUIAtlas;

	/// <summary>
	/// Pool of related-character icons under m_RelationIconPare; it grows to the largest Unions
	/// count seen so far, and surplus entries are hidden.
	/// </summary>
	private List<CharaIcon> m_CorreIconList = new List<CharaIcon>();

	/// <summary>
	/// Pool of union character icons under m_CharaIconPare; the list position is the index that
	/// OnClickMyChara receives.
	/// </summary>
	private List<CharaIcon> m_UnionIconList = new List<CharaIcon>();

	private List<UnionMaster> m_UnionMasterList = new List<UnionMaster>();

	private List<MasterDataRecord3> m_DataList;

	private MenuStoryCorrelation.CharaData m_NowCharaData;

	/// <summary>
	/// Indexes both m_DataList and m_UnionMasterList, so the two lists must line up page by page.
	/// </summary>
	private int m_PageIndex;

	private Func<uint, MenuStoryCorrelation.CharaData> m_GetCharaData;

	public MenuStoryCorrelationItem()
	{
	}

	private void Start()
	{
		// Both groups pass the clicked icon's index, which is its position in the matching pool.
		m_RelationIconPare.onClickEvent += OnClickRelationChara;
		m_CharaIconPare.onClickEvent += OnClickMyChara;
	}

	public void Init(List<MasterDataRecord3> _data, List<UnionMaster> _unionList, Func<uint, MenuStoryCorrelation.CharaData> _getData)
	{
		m_DataList = _data;
		m_UnionMasterList = _unionList;
		m_GetCharaData = _getData;
	}

	public void DispUpdate(int _pageIndex)
	{
		// With no union masters the page keeps its previous content.
		if (CollectionUtil.IsNullOrEmpty<UnionMaster>(m_UnionMasterList))
		{
			return;
		}
		m_PageIndex = _pageIndex;
		// Splits the union name into everything but the last character and the last character
		// itself, for example a four-character name becomes its first three characters plus the
		// fourth; the name needs at least one character.
		m_ArmyName.text = string.Format(TextLocalizer.GetText(UNION_FORMAT, string.Empty), m_UnionMasterList[m_PageIndex].UnionName.Substring(0, m_UnionMasterList[m_PageIndex].UnionName.Length - 1), m_UnionMasterList[m_PageIndex].UnionName.Substring(m_UnionMasterList[m_PageIndex].UnionName.Length - 1, 1));
		m_ArmyDesc.text = m_UnionMasterList[m_PageIndex].UnionDescription;
		// A UnionId of 7 becomes "com_symbol_007".
		m_CrestImage.sprite = m_CommonUIAtlas.GetSprite(string.Format(CREST_FORMAT, m_DataList[m_PageIndex].UnionId.ToString("000")));
		m_CrestImage.color = new Color(m_UnionMasterList[m_PageIndex].MainColor.r, m_UnionMasterList[m_PageIndex].MainColor.g, m_UnionMasterList[m_PageIndex].MainColor.b, CREST_ALPHA);
		// Opens on the related-characters tab, without the click sound.
		OnClickRelation(false);
		UnionCharaIconCreate();
		// Starts on the first character of the union.
		int num = 0;
		ChangeChara(num);
		OnClickMyCharaInit(num);
	}

	private void UnionCharaIconCreate()
	{
		// Reuses pooled icons up to the pool size and instantiates more only when this union has
		// more characters than any page shown before.
		for (int i = 0; i < m_DataList[m_PageIndex].CharaList.Count; i++)
		{
			CharaIcon charaIcon = null;
			if (i < m_UnionIconList.Count)
			{
				charaIcon = m_UnionIconList[i];
			}
			else
			{
				charaIcon = UnityEngine.Object.Instantiate<CharaIcon>(m_CharaIcon);
				NumberFormatter.AddChild(m_CharaIconPare.gameObject, charaIcon.gameObject);
				m_UnionIconList.Add(charaIcon);
			}
			// Every union member is drawn with status 3.
			charaIcon.Init(i, m_GetCharaData(m_DataList[m_PageIndex].CharaList[i].MstCharaId).Portrait, m_UnionMasterList[m_PageIndex], 3);
			charaIcon.gameObject.SetActive(true);
		}
		// Hides group contents left over from a larger union shown earlier.
		for (int j = m_DataList[m_PageIndex].CharaList.Count; j < m_CharaIconPare.contentsCount; j++)
		{
			m_CharaIconPare.GetContent(j).gameObject.SetActive(false);
		}
		m_CharaIconPare.ResetChildReference();
	}

	/// <summary>
	/// Loads the character at this index in the current page's CharaList, refreshes the profile
	/// text, portrait and favourite marker, then rebuilds the related-character icons.
	/// </summary>
	private void ChangeChara(int _index)
	{
		m_NowCharaData = m_GetCharaData(m_DataList[m_PageIndex].CharaList[_index].MstCharaId);
		m_CharaImage.sprite = m_NowCharaData.Icon;
		m_CharaName.text = m_NowCharaData.Master.CharaName;
		m_CharaDesc.text = m_NowCharaData.Master.CharaDescription;
		FavoChanged();
		for (int i = 0; i < m_NowCharaData.Unions.Count; i++)
		{
			CharaIcon charaIcon = null;
			if (m_CorreIconList.Count > i)
			{
				charaIcon = m_CorreIconList[i];
				charaIcon.gameObject.SetActive(true);
			}
			else
			{
				charaIcon = UnityEngine.Object.Instantiate<CharaIcon>(m_CharaIcon);
				NumberFormatter.AddChild(m_RelationIconPare.gameObject, charaIcon.gameObject);
				m_CorreIconList.Add(charaIcon);
			}
			MenuStoryCorrelation.CharaData charaData = m_GetCharaData(m_NowCharaData.Unions[i].EndTime); // the related character (correlation_chara_id)
			// The union master is picked by UnionId minus one, so union id 1 maps to
			// m_UnionMasterList[0].
			charaIcon.Init(i, charaData.Portrait, m_UnionMasterList[(int)charaData.Master.UnionId - 1], m_NowCharaData.Unions[i].Status);
		}
		m_RelationIconPare.ResetChildReference();
		for (int j = m_NowCharaData.Unions.Count; j < m_CorreIconList.Count; j++)
		{
			m_CorreIconList[j].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// When the shown character is already the favourite, the marker is visible and the button is
	/// disabled, so it cannot be chosen again.
	/// </summary>
	public void FavoChanged()
	{
		m_FavoImage.enabled = (m_NowCharaData.Master.CharaId == UserSession.FavoriteCharaId);
		m_ButtonFavo.enabled = (m_NowCharaData.Master.CharaId != UserSession.FavoriteCharaId);
	}

	public void OnClickFavo()
	{
		if (m_FavoImage.enabled)
		{
			return;
		}
		SoundManager.PlaySE(1U, false);
		Hashtable hashtable = new Hashtable();
		hashtable["mstCharaID"] = m_NowCharaData.Master.CharaId;
		// Session state and the marker change only in the success callback, after the server has
		// accepted the request.
		Api.Request("correlation/favoriteChara", hashtable, delegate(object result)
		{
			UserSession.FavoriteCharaId = m_NowCharaData.Master.CharaId;
			this.FavoChanged();
		}, null);
	}

	/// <summary>
	/// Same as OnClickMyChara but silent, for the automatic selection made by DispUpdate.
	/// </summary>
	public void OnClickMyCharaInit(int _num)
	{
		for (int i = 0; i < m_UnionIconList.Count; i++)
		{
			m_UnionIconList[i].SetSellect(i == _num);
		}
		ChangeChara(_num);
	}

	public void OnClickMyChara(int _num)
	{
		SoundManager.PlaySE(1U, false);
		for (int i = 0; i < m_UnionIconList.Count; i++)
		{
			m_UnionIconList[i].SetSellect(i == _num);
		}
		ChangeChara(_num);
	}

	public void OnClickRelationChara(int _num)
	{
		SoundManager.PlaySE(1U, false);
		// Status 2 is set to 3 locally before the request is sent, so the icon's status is already
		// changed when this page is redrawn.
		if (m_NowCharaData.Unions[_num].Status == 2)
		{
			m_NowCharaData.Unions[_num].Status = 3;
		}
		Hashtable hashtable = new Hashtable();
		hashtable["mstCorrelationID"] = m_NowCharaData.Unions[_num].GetMstId();
		Api.Request("correlation/readCorrelation", hashtable, delegate(object result)
		{
			DisplayRecord displayRecord = new DisplayRecord(result);
			// Once the popup closes, the screen fades out and the story select menu loads with the
			// related character's union preselected.
			PopupManager.ShowPopupCorreiationRead(displayRecord, delegate
			{
				Dictionary<string, object> sceneParams = new Dictionary<string, object>
				{
					{
						"select_army_id",
						displayRecord.UnionId
					}
				};
				ScreenManager.FadeOut(delegate
				{
					UnitySceneManager.LoadMenu(SceneId.MainStorySelect, sceneParams, true);
				});
			});
		}, null);
	}

	/// <summary>
	/// Each tab toggles the two button sprites and disables the pressed tab's Button, so the active
	/// tab cannot be clicked again.
	/// </summary>
	public void OnClickProfile()
	{
		SoundManager.PlaySE(1U, false);
		m_ButtonProfileImage.sprite = m_CommonUIAtlas.GetSprite(string.Format(BUTTON_FORMAT, "on"));
		m_ButtonRelatioImage.sprite = m_CommonUIAtlas.GetSprite(string.Format(BUTTON_FORMAT, "off"));
		m_ButtnProfile.enabled = false;
		m_ButtonRelation.enabled = true;
		m_ProfileRoot.SetActive(true);
		m_RelationRoot.SetActive(false);
	}

	public void OnClickRelation(bool isSound = true)
	{
		if (isSound)
		{
			SoundManager.PlaySE(1U, false);
		}
		m_ButtonProfileImage.sprite = m_CommonUIAtlas.GetSprite(string.Format(BUTTON_FORMAT, "off"));
		m_ButtonRelatioImage.sprite = m_CommonUIAtlas.GetSprite(string.Format(BUTTON_FORMAT, "on"));
		m_ButtnProfile.enabled = true;
		m_ButtonRelation.enabled = false;
		m_ProfileRoot.SetActive(false);
		m_RelationRoot.SetActive(true);
	}
}
