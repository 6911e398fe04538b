/*
 * Applies a server payload to the user session and downloads images from URLs. ApplyUserData reads
 * each optional key and hands its value to UserSession, so keys that are absent leave the existing
 * session values as they were. DLWebTexture runs LoadWebTextureRoutine on the singleton instance,
 * which reports back through a callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class Api : SingletonMonoBehaviour<Api>{
		
	private static void ApplyUserData(object data){
		SettingsReader deserializer = new SettingsReader (data);
		if (deserializer != null) { 			if (deserializer.IsKeyPresent ("userData")) {
				ServerDataRecord userRecord = new ServerDataRecord (deserializer.ReadValue<object> ("userData"));
				UserSession.NNCKMACKODO (userRecord);
			}

			if (deserializer.IsKeyPresent ("userCardDataList")) {
				// The reader's result is copied into a new List, so the session holds its own list
				// instead of the reader's.
				List<CardData3> cardList = new List<CardData3>(deserializer.ReadObjectList<CardData3> ("userCardDataList"));
				UserSession.UserCardList = cardList;
			}

			if (deserializer.IsKeyPresent ("userItemDataList")) {
				List<InventoryRecord> itemList = new List<InventoryRecord>(deserializer.ReadObjectList<InventoryRecord> ("userItemDataList"));
				UserSession.SetItemList(itemList);
			}

			if (deserializer.IsKeyPresent ("userDeckDataList")) {
				List<DeckInfo> deckList = new List<DeckInfo>(deserializer.ReadObjectList<DeckInfo> ("userDeckDataList"));
				UserSession.DeckList = deckList;
			}

			if (deserializer.IsKeyPresent ("paymentStoneCount")) {
				// The paid and free counts are checked separately, so a payload may update either
				// one without the other.
				UserSession.DHOCAIJGKEE (deserializer.ReadValue<int> ("paymentStoneCount"));
			}
			if (deserializer.IsKeyPresent ("freeStoneCount")) {
				UserSession.IMEFFFGJNFC (deserializer.ReadValue<int> ("freeStoneCount"));
			}
 		}
	}

	/* GET WebTexture */ 	public static YieldInstruction DLWebTexture(string url, Action<Texture2D> onLoaded, bool showLoading = true){ 		return Instance.StartCoroutine (LoadWebTextureRoutine (url, onLoaded, showLoading)); 	}

	/// <summary>
	/// A non-empty error or a missing texture both give the callback null, so callers must handle
	/// null. The loading calls around the request run only when showLoading is true.
	/// </summary>
	private static IEnumerator LoadWebTextureRoutine(string url, Action<Texture2D> onLoaded, bool showLoading){		if (showLoading) { 			ScreenManager.ResetLoadingState (); 		}		WWW request = new WWW (url); 		yield return request; 		if (showLoading) { 			ScreenManager.ResetLoading (); 		} 		if (string.IsNullOrEmpty (request.error) && request.texture != null) { 						if (onLoaded != null) { 				onLoaded.Invoke (request.texture); 			} 		} else { 			if (onLoaded != null) { 				onLoaded.Invoke (null); 			} 		} 	} 	/* GET WebTexture */
}
