/*
 * Fills one co-op raid helper entry with a card thumbnail and the helper's name, level, deck power
 * and friend-status graphics. Each call to Init repopulates it. The first read of CardThum creates
 * the thumbnail under m_CardParent and caches it, so later calls reuse that one instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuCoopRaidHelpItem : MonoBehaviour
{
	[SerializeField]
	private GameObject m_CardThumPre;

	[SerializeField]
	private GameObject m_CardParent;

	private BattleCardThum _cardThum;

	[SerializeField]
	private Text m_UserName;

	[SerializeField]
	private Text m_UserLv;

	[SerializeField]
	private Text m_UserPower;

	[SerializeField]
	private Image m_FriendImage;

	[SerializeField]
	private GameObject m_MutualObj;

	[SerializeField]
	private MenuButtonContents m_button;

	[SerializeField]
	private Sprite[] m_FriendImages;

	private BattleCardThum CardThum
	{
		get
		{
			// Creating the thumbnail only once stops repeated Init calls from stacking extra
			// thumbnails.
			if (_cardThum == null)
			{
				GameObject gameObject = Object.Instantiate(m_CardThumPre);
				NumberFormatter.SetLocal(m_CardParent, gameObject);
				_cardThum = gameObject.GetComponent<BattleCardThum>();
			}
			return _cardThum;
		}
	}

	public void Init(FriendUser _data, Sprite _card, int num, System.Action<int> onClickCallback, System.Action onLongPressCallback)
	{
		// The first card in the helper's deck is shown, so CardIds must not be empty.
		CardThum.Init(_card, false, UserSession.GetUnitName(_data.DeckData.CardIds[0]), _data.DeckData.CardIds[0], _data.UserId, 0, delegate(uint id, uint subId)
		{
			// A long press opens the requested menu, with MenuCoopRaid as the return scene, and
			// then runs the caller's callback.
			UserSession.PushMenu(id, subId, SceneId.MenuCoopRaid, null, null);
			onLongPressCallback();
		}, 2, num, onClickCallback);
		m_UserName.text = _data.UserName;
		m_UserLv.text = _data.UserLevel.ToString();
		m_UserPower.text = ((object)NumberFormatter.Format(_data.DeckData.TotalPower)).ToString();
		m_MutualObj.SetActive(_data.FriendType == 3u);
		// FriendType is used directly as the array index, so m_FriendImages needs an entry for
		// every value. This includes 0, whose image is hidden on the next line.
		m_FriendImage.sprite = m_FriendImages[_data.FriendType];
		m_FriendImage.enabled = _data.FriendType != 0u;
		m_button.buttonNum = num;
		m_button.button.enabled = true;
	}
}
