/*
 * A list row that shows a card's name, drop rate and thumbnail; a click sends the card id stored
 * by Init to the server, and the reply opens a popup with the card's skill texts.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Collections;

public class GachaDisChargeItem : MonoBehaviour {

	#region member variables
	[SerializeField]
	private BattleCardThum m_CardThumnail;

	[SerializeField]
	private Text m_ItemNameLbl;

	[SerializeField]
	private Text m_ItemRateLbl;


	/// <summary>
	/// Set by Init and read on click, so Init must run before the row can be clicked.
	/// </summary>
	private uint mstCardID;
	private Sprite bannerSprite;

	#endregion

	#region Func
	public void Init(UInt32 mst_card_id, string item_rate){
		this.mstCardID = mst_card_id;
		// The master table is looked up by the id's decimal string; with no entry the name label
		// keeps its previous text.
		var mstCard = MasterTable<CardMaster>.Get (mst_card_id.ToString ());
		if (mstCard != null){
			m_ItemNameLbl.text = mstCard.GetDisplayName ();
		}
		m_ItemRateLbl.text = item_rate;
	}

	public void SetThumnail(Sprite thu, uint num) {
		m_CardThumnail.Init(thu, false, UserSession.GetCardRare (num), num, 0, 0, null, 1, 0, null);
	}

	public void OnItemClick() {
		SoundManager.PlaySE(2, false);
		
		Hashtable param = new Hashtable ();
	    param.Add("userID", UserSession.CurrentSession);
		param.Add("mstCardID", mstCardID);
		Api.Request ("gacha/emissionsCardDetail", param, OnCardDetailResponse, EmptyCoroutine, true);
	}

	private void OnCardDetailResponse(object response) {
		ShowCardDetail (response);
	}

	private void ShowCardDetail(object response) {
		if (response != null) {
			SettingsReader reader = new SettingsReader (response);
			// The popup opens only when specialSkillInfo is in the reply; otherwise the click
			// shows nothing.
			if (reader != null && reader.IsKeyPresent ("specialSkillInfo")) {
				string skill = reader.ReadValue<string> ("specialSkillInfo");
				string detail = reader.ReadValue<string> ("skillInfo");
				PopupManager.ShowPopupGachaDisChargeDetail (string.Empty, mstCardID, skill, detail);
			}
		}
	}

	private IEnumerator EmptyCoroutine() {
		yield return null;
	}
	#endregion
}
