using UnityEngine;
using UnityEngine.UI;

public class ItemListCreateSample : MonoBehaviour {

	/// <summary>
	/// アイテムのオリジナル.
	/// </summary>
	[SerializeField]
	RectTransform m_Item;		//m_Item アイテムのオリジナル

	/// <summary>
	/// アイテムリストクリエイター
	/// </summary>
	[SerializeField]
	ItemListCreator m_ItemListCreator;		//m_ItemListCreator アイテムリストクリエイター

	/// <summary>
	/// Needs a Text component on each entry, since GetComponent returns null otherwise and setting
	/// text then throws.
	/// </summary>
	void DrawFunc(int i, GameObject go){
		go.GetComponent<Text>().text = i.ToString();
	}

	int count = 500;

	// Use this for initialization
	void Start () {
		// Called in Start so the serialized references are assigned before the list is built.
		m_ItemListCreator.Init (count, m_Item, DrawFunc, null, true);
	}
}
