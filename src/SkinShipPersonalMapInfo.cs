/*
 * Shows a card's power and story entry point, and forwards the personal map work to a
 * PersonalMapMenu. Init and InitUpdate both go through InitCommon, which stores the card and the
 * evolution callback and fills the score labels. The two differ only in how the map menu is set
 * up: InitUpdate also passes the previous card state. The map update, skip and category-window
 * calls all forward to that menu. Button handlers play a sound effect first, then either run the
 * stored callback or fade out into the story select menu using the stored card.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class SkinShipPersonalMapInfo : MonoBehaviour
{
    // ===========================================================
    // Constants

    private const string PERIOD_FORMAT = ".";

    // ===========================================================
    // Fields
    [SerializeField]
    private GameObject m_CardStoryBtn = null;

    [SerializeField]
    private PersonalMapMenu m_PersonalMapMenu = null;

    [SerializeField]
    private Text m_PersonalTotalScoreLbl = null;

    [SerializeField]
    private Text m_PersonalTotalScorePointLbl = null;

    /// <summary>
    /// Set by InitCommon and later read by OnStorySelect, so a story jump before any Init would
    /// pass null.
    /// </summary>
    private CardData3 m_CardParam = null;

    private Action m_EvolutionBtnCallback = null;

    void InitCommon(CardData3 cardParam, Action evolutionCallback)
    {
        m_CardParam = cardParam;
        m_EvolutionBtnCallback = evolutionCallback;

        // A zero UserCardId hides the story button, and any other value shows it.
        if (cardParam.UserCardId == 0)
        {
            m_CardStoryBtn.SetActive(false);
        }
        else
        {
            m_CardStoryBtn.SetActive(true);
        }

        // Power is split across two labels: the integer part plus a period, then the first decimal
        // digit plus the level unit. For example, 12.37 gives "12." and FloorToInt(0.37 * 10) = 3,
        // so "3" followed by LV_UNIT.
        m_PersonalTotalScoreLbl.text = Mathf.FloorToInt(cardParam.Power).ToString() + PERIOD_FORMAT;
        m_PersonalTotalScorePointLbl.text = Mathf.FloorToInt((cardParam.Power % 1) * 10).ToString() + TextKeys.LV_UNIT;
    }

    // ===========================================================
    // Methods
    public void Init(CardData3 cardParam, Action evolutionCallback, Action<bool> categoryWindowCloseCallback)
    {
        InitCommon(cardParam, evolutionCallback);
        m_PersonalMapMenu.Init(cardParam, categoryWindowCloseCallback);
    }

    /// <summary>
    /// Same as Init, except the map menu also receives beforeCardParam.
    /// </summary>
    public void InitUpdate(CardData3 cardParam, CardData3 beforeCardParam, Action evolutionCallback, Action<bool> categoryWindowCloseCallback)
    {
        InitCommon(cardParam, evolutionCallback);

        m_PersonalMapMenu.InitUpdate(cardParam, beforeCardParam, categoryWindowCloseCallback);
    }

    public IEnumerator MapUpdateCoroutine(CardData3 cardParam, Action endCallback = null)
    {
        // Runs the menu's UpdateStart as a nested coroutine on this component, so the caller's
        // yield ends only when that update finishes.
        yield return StartCoroutine(m_PersonalMapMenu.UpdateStart(cardParam, endCallback));
    }

    public void MapUpdateStop()
    {
        m_PersonalMapMenu.MapUpdateSkip();
    }

    public void MapCategoryWindowClose()
    {
        m_PersonalMapMenu.CategoryWindowClose();
    }

    /// <summary>
    /// 進化ボタン
    /// </summary>
    public void OnEvolution()
    {
        SoundManager.PlaySE(SoundManager.SE.SE_WIN, false);

        if (m_EvolutionBtnCallback != null)
        {
            m_EvolutionBtnCallback();
        }
    }

    public void OnStory()
    {
        SoundManager.PlaySE(SoundManager.SE.SE_WIN, false);
        OnStorySelect();
    }

    /// <summary>
    /// The card and a return target of SkinShipCardStatus go to the story select menu, which loads
    /// only once the fade-out completes.
    /// </summary>
    private void OnStorySelect()
    {
        var parameters = new Dictionary<string, object>();
        parameters.Add("selected_card_param", m_CardParam);
        parameters.Add("back_menu", SceneId.SkinShipCardStatus);
        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, parameters, false);
        });
    }
}
