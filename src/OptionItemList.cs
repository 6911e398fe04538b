/*
 * Shows the current user's item list as a menu screen. Init requests the list from the server, and
 * the response callback starts LoadItemList. LoadItemList either shows an empty-state text or
 * builds one ItemListPanel per item and hands the row layout to the list creator. Fading in
 * happens once loading ends, and going back fades out before loading the main menu. OnDestroy
 * walks any panels that were built.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OptionItemList : BaseMenu
{
    [SerializeField]
    [Header("--アイテムリスト")]
    ItemListCreator m_ItemListCreator;

    [Header("--アイテムリストアイテムプレハブ")]
    [SerializeField]
    OptionItemListItem m_ItemListItemOrigin;

    private const string NoItemText = "option_itemlist_empy";
    private const string TitleText = "option_itemlist_title";

    [SerializeField]
    [Header("--アイテム無しテキスト")]
    UnityEngine.UI.Text m_TextItemListEmpty;

    RectTransform m_PrefabRectTransform;
    MessageBindingScreen m_UserItemListData;

    ItemListPanel[] m_ItemListItemInfos;
   
    protected override void OnBack()
    {
        base.OnBack();
        // Fading is re-enabled here because FadeInScreen turns it off once its fade-in finishes;
        // the main menu loads only inside the fade-out callback.
        ScreenManager.FadeEnabled = true;
        ScreenManager.FadeOut(delegate() 
        {
            UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
        });
    }

    private static void FadeInScreen()
    {
        ScreenManager.FadeIn(delegate 
        {
            ScreenManager.FadeEnabled = false;
        });
    }

  
    private void OnDestroy()
    {
        // The array stays null when the list was empty or no response arrived, since LoadItemList
        // allocates it only for a nonzero count.
        if (m_ItemListItemInfos == null)
        {
            return;
        }
        for (int num = m_ItemListItemInfos.Length, num2 = 0; num2 < num; num2++)
        {
            m_ItemListItemInfos[num2].ShowItemId();
        }
    }

    public override void Init(Dictionary<string, object> args)
    {
        base.Init(args);
        // This is cached before the request is sent, so it is already set when the response
        // callback builds the rows.
        m_PrefabRectTransform = m_ItemListItemOrigin.GetComponent<RectTransform>();
        System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
        hashtable["userID"] = UserSession.CurrentSession;
        Api.Request("item/itemList", hashtable, delegate(object response)
        {
            base.StartCoroutine(LoadItemList(response, delegate 
            {
                FadeInScreen();
            }));
        }, null);
        CommonUI.Show(CommonUI.MenuKind.Story);
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutB);
        CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TitleText, string.Empty));
        CommonUI.ShowHome();
        CommonUI.HideFooter();
    }

    /// <summary>
    /// アイテムリスト
    /// </summary>
    private IEnumerator LoadItemList(object response, System.Action onLoaded)
    {
        m_UserItemListData = new MessageBindingScreen(response);
        int count = m_UserItemListData.UserItemList.Count;
        // With no items, the empty text is shown and the fade-in still runs, but no panels are
        // created.
        if (count == 0)
        {
            m_TextItemListEmpty.text = TextLocalizer.GetText(NoItemText, string.Empty);
            m_TextItemListEmpty.gameObject.SetActive(true);
            onLoaded();
            yield break;
        }
        m_ItemListItemInfos = new ItemListPanel[count];
        
        for (int i = 0; i < count; i++)
        {
            m_ItemListItemInfos[i] = new ItemListPanel();
            // Each panel fills its data in its own coroutine, and the loop does not wait for any
            // of them to finish.
            StartCoroutine(m_ItemListItemInfos[i].SetItemData(m_UserItemListData.UserItemList[i]));
        }

        // The callback receives a row index and the created object, and binds that row to the
        // panel at the same index.
        m_ItemListCreator.Init(count, m_PrefabRectTransform,(i, obj) => {
                OptionItemListItem optionItemListItem = obj.GetComponent<OptionItemListItem>();
                optionItemListItem.Set(m_ItemListItemInfos[i]);
            }, null, true);
        onLoaded();
        yield return null;
    }
}
