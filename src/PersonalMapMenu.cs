#region Header
// /*****************************************************************************
//  * パーソナルマップ(表示)
//  *****************************************************************************/
#endregion

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a five-axis personal map for one card as two overlaid polygons, m_personalMap and
/// m_AfterPersonalMap. It builds per-category bonus data from the master tables and opens a detail
/// window for the category button that is pressed.
/// </summary>
public class PersonalMapMenu : MonoBehaviour
{
    #region Variable
    /// <summary>コライダー</summary>
    private const float CL_VALUE = 0.05f;
    /// <summary>カテゴリスケール</summary>
    private const float CATEGORY_SCALE = 0.15f;

    [SerializeField]
    private DeformationalImage m_personalMap;
    [SerializeField]
    private DeformationalImage m_AfterPersonalMap;

    private List<string> m_categoryName;
    [SerializeField]
    private Text[] m_TextLbls;
    [SerializeField]
    private Image[] m_CategoryBtnImgs;
    [SerializeField]
    private Button[] m_CategoryButtons;

    [SerializeField]
    private PersonalParameterCategory m_PersonalMapParameterCategory;

    /// <summary>
    /// Values of the current map. CurrentMapUpdate sets them, and UpdateStart uses them as the
    /// polygon's starting shape, so UpdateStart must run after Init or InitUpdate.
    /// </summary>
    private List<int> m_currentValue;
    /// <summary>
    /// Target values for the update animation, copied in UpdateStart and read again by
    /// MapUpdateSkip. MapUpdateSkip therefore needs UpdateStart to have run first.
    /// </summary>
    private List<int> m_afterValue;
    private List<int> m_defaultValue;

    [SerializeField]
    private PersonalCategoryWindow m_PersonalCategoryWindow;

    private Sprite[] m_categoryBtnTexs = new Sprite[AMOUNT_CATEGORY];
    private Sprite[] m_categoryBtnTexsOff = new Sprite[AMOUNT_CATEGORY];
    /// <summary>
    /// Index of the selected category button; -1 means no button is selected and every button is
    /// enabled.
    /// </summary>
    private int m_selectCategoryNum = -1;

    private static readonly int AMOUNT_CATEGORY = 5;
    private static readonly Color32 MOVE_NEW_COLOR = new Color32(255, 255, 255, 120);
    private static readonly Color32 MOVE_OLD_COLOR = new Color32(255, 135, 135, 51);

    /// <summary>マップ演出のカーブ</summary>
    [SerializeField]
    private AnimationCurve m_MapCurve;
    /// <summary>マップの色を変化させるカーブ</summary>
    [SerializeField]
    private AnimationCurve m_ColorCurve;
    //テーブル関係

    [SerializeField]
    private UnityUIAtlas m_SkinShipAtlas;
    /// <summary>
    /// These three lists are filled in parallel, one inner list per category row of the card. For
    /// the first two, inner index j refers to the same bonus entry. m_lockSkinNames holds one name
    /// per status match, so its length can differ.
    /// </summary>
    private List<List<int>> m_parameterAddValue;
    private List<List<bool>> m_isEqualParameter;
    private List<List<string>> m_lockSkinNames;
    private const string SELECT_BUTTON_STR = "skp_btn_skpmap_{0}_on";
    private const string NORMAL_BUTTON_STR = "skp_btn_skpmap_{0}_off";
    /// <summary>
    /// Ends the UpdateStart loop. Either the elapsed time or MapUpdateSkip sets it, and only
    /// MapUpdate clears it.
    /// </summary>
    private bool m_updateSkip;
    private const float UPDATE_SKIP_START_TIME = 2f;
    private const string BUTTON_NUMBER_STR = "00";

    /// <summary>
    /// Receives false while a category window is open and true when it closes.
    /// </summary>
    private System.Action<bool> m_setCategoryButtonEvent;
    #endregion Variable

    #region Unity function

    // マップ更新演出
    public IEnumerator UpdateStart(CardData3 currentValue, System.Action skipAction = null)
    {
        List<int> values = m_currentValue;
        // Copied so that m_afterValue holds the target values even if the caller's list changes.
        m_afterValue = new List<int>(currentValue.PersonalValueList);

        List<Vector2> startPoints = new List<Vector2>();
        List<Vector2> endPoints = new List<Vector2>();


        // The point lists are named in reverse. Below, Lerp moves from endPoints (current values)
        // at curve output 0 to startPoints (new values) at 1.
        for (int i = 0; i < m_afterValue.Count; ++i)
        {
            startPoints.Add(PersonalMapConverter.ConvertCoordinate(m_afterValue[i], i, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_RADIUS, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_POINT_ADJUST));
        }
        for (int i = 0; i < values.Count; ++i)
        {
            endPoints.Add(PersonalMapConverter.ConvertCoordinate(values[i], i, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_RADIUS, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_POINT_ADJUST));
        }

        // Timing uses Time.timeSinceLevelLoad, so the animation follows scaled game time.
        float tStartTime = Time.timeSinceLevelLoad;
        float tBaseTime = UPDATE_SKIP_START_TIME;     //移動時間
        float tNowTime = 0f;               //経過時間
        float mT;                          //経過時間（％）
        float tMapT;                       //マップ演出のカーブ時間
        float tColorT;                     //カラー演出のカーブ時間

        m_AfterPersonalMap.color = MOVE_NEW_COLOR;
        m_AfterPersonalMap.IsSetUpdate(true);

        // Each frame, the curves map elapsed time over the 2-second base into an interpolation
        // factor and a colour factor. For example, after 1 s, mT = 0.5 before the curves are
        // applied.
        while (true)
        {
            tNowTime = Time.timeSinceLevelLoad - tStartTime;
            mT = tNowTime / tBaseTime;
            tMapT = m_MapCurve.Evaluate(mT);
            tColorT = m_ColorCurve.Evaluate(mT);

            // The indices 0 to 4 are written out, so both point lists need at least five entries.
            m_AfterPersonalMap.SetVerticesNoUpdate(new List<Vector2>
{
   Vector2.Lerp(endPoints[0],startPoints[0],tMapT),
   Vector2.Lerp(endPoints[1],startPoints[1],tMapT),
   Vector2.Lerp(endPoints[2],startPoints[2],tMapT),
   Vector2.Lerp(endPoints[3],startPoints[3],tMapT),
   Vector2.Lerp(endPoints[4],startPoints[4],tMapT)});
            m_AfterPersonalMap.color = Color.Lerp(MOVE_NEW_COLOR, MOVE_OLD_COLOR, tColorT);

            // Once more than 2 s have passed, the flag is set. The loop then stops after this
            // frame's yield, just as it does for a skip requested through MapUpdateSkip.
            if (tNowTime > tBaseTime)
            {
                m_updateSkip = true;
            }

            yield return null;

            // The flag is checked after the yield, so a MapUpdateSkip call made during the wait is
            // not overwritten by another interpolated frame.
            if (m_updateSkip)
            {
                SoundManager.PlaySE(65u, false);
                m_AfterPersonalMap.IsSetUpdate(false);
                // 後処理
                yield return new WaitForSeconds(1f);
                // skipAction runs only after the 1-second wait that follows the sound and the
                // IsSetUpdate(false) call.
                if (skipAction != null)
                {
                    skipAction();
                }
                yield break;
            }
        }
    }

    #endregion Unity function

    #region Public function
    // 初期化
    public void Init(CardData3 defaultParameter, System.Action<bool> setCategoryButtonEvent)
    {
        // Init draws both polygons from the default parameters, while InitUpdate draws the current
        // polygons from a second card's values. MapUpdate must run before
        // m_PersonalMapParameterCategory.Init, because MapUpdate creates m_parameterAddValue.
        MapUpdate(defaultParameter);

        CurrentMapUpdate(defaultParameter);

        m_defaultValue = defaultParameter.PersonalValueList;
        m_setCategoryButtonEvent = setCategoryButtonEvent;
        m_PersonalMapParameterCategory.Init(m_defaultValue, m_parameterAddValue);
    }

    public void InitUpdate(CardData3 defaultParameter, CardData3 currentValue, System.Action<bool> setCategoryButtonEvent)
    {
        MapUpdate(defaultParameter);

        CurrentMapUpdate(currentValue);

        m_defaultValue = defaultParameter.PersonalValueList;
        m_setCategoryButtonEvent = setCategoryButtonEvent;
        m_PersonalMapParameterCategory.Init(m_defaultValue, m_parameterAddValue);
    }
    #endregion Public function

    #region Private function
    // 表示マップ初期化
    private void MapUpdate(CardData3 defaultParameter)
    {
        // Clears the skip flag so that a later UpdateStart animates again instead of stopping
        // after its first frame.
        m_updateSkip = false;
        // カテゴリ内のパラメータ初期化
        m_parameterAddValue = new List<List<int>>();
        m_isEqualParameter = new List<List<bool>>();
        // ロックスキン初期化
        m_lockSkinNames = new List<List<string>>();
        // ボタン初期化
        for (int i = 0; i < AMOUNT_CATEGORY; ++i)
        {
            // Sprite names use a two-digit category number. For example, i = 0 gives
            // "skp_btn_skpmap_01_on" and "skp_btn_skpmap_01_off".
            m_categoryBtnTexs[i] = m_SkinShipAtlas.GetSprite(string.Format(SELECT_BUTTON_STR, (i + 1).ToString(BUTTON_NUMBER_STR)));
            m_categoryBtnTexsOff[i] = m_SkinShipAtlas.GetSprite(string.Format(NORMAL_BUTTON_STR, (i + 1).ToString(BUTTON_NUMBER_STR)));
        }

        // カテゴリ名のセット
        m_categoryName = new List<string>();
        PersonalInfo[] categoryTable = MasterTable<PersonalInfo>.GetArray();
        for (int i = 0; i < categoryTable.Length; ++i)
        {
            // Category rows are the PersonalInfo rows whose CardId matches, in table order. The
            // loop further down uses the same filter, so m_categoryName[i] lines up with the i-th
            // parameter ID.
            if (categoryTable[i].CardId == defaultParameter.CardId)
            {
                m_categoryName.Add(categoryTable[i].PersonalName);
            }
        }

        // どのパラメータか
        if (m_categoryName.Count != 0)
        {
            // Only an empty list is skipped. If there are more labels than matching rows,
            // m_categoryName[i] throws.
            for (int i = 0; i < m_TextLbls.Length; ++i)
            {
                m_TextLbls[i].text = m_categoryName[i];
            }
        }

        //----------------------------//
        // カテゴリ内のパラメータ計算 //
        //----------------------------//

        // スキンテーブルよりidセット
        List<uint> lockSkinID = new List<uint>(defaultParameter.PersonalBonusIds);
        // スキンテーブルよりidをセット
        List<uint> baseParameterIDList = new List<uint>();

        // 各パラメータの基礎値
        List<int> baseParameterList = new List<int>();

        // カテゴリ分けされたスキンの取得
        for (int i = 0; i < categoryTable.Length; ++i)
        {
            if (categoryTable[i].CardId == defaultParameter.CardId)
            {
                //カテゴリスキンテーブルよりIDをセット
                baseParameterIDList.Add(categoryTable[i].PersonalId);
                baseParameterList.Add(categoryTable[i].MaxValue);
            }
        }

        List<List<uint>> skinIDList = new List<List<uint>>();
        List<List<uint>> costumeIDList = new List<List<uint>>();

        PersonalBonus[] basedeckTable = MasterTable<PersonalBonus>.GetArray();
        // パラメータ IDをもとに パラメータ追加値 、IDをリスト化
        for (int i = 0; i < baseParameterIDList.Count; ++i)
        {
            List<int> parameterList = new List<int>();
            List<uint> IDList = new List<uint>();
            List<uint> costumList = new List<uint>();
            for (int j = 0; j < basedeckTable.Length; ++j)
            {
                if (baseParameterIDList[i] == basedeckTable[j].PersonalId)
                {
                    // パーセントを求める
                    decimal num = (decimal)basedeckTable[j].BonusValue / (decimal)baseParameterList[i] * 100;
                    // Rounds the percentage to one decimal with banker's rounding before flooring.
                    // For example, BonusValue 7 and MaxValue 30 give 23.333…, then 23.3, then 23.
                    // A raw 19.96 becomes 20.0, then 20, where flooring alone would give 19. A
                    // MaxValue of 0 throws DivideByZeroException in the decimal division.
                    decimal rNum = Math.Round(num, 1, MidpointRounding.ToEven);
                    int value = Mathf.FloorToInt((float) rNum);
                    parameterList.Add(value);

                    IDList.Add(basedeckTable[j].StatusId);
                    costumList.Add(basedeckTable[j].BonusId);
                }
            }
            m_parameterAddValue.Add(parameterList);
            skinIDList.Add(IDList);
            costumeIDList.Add(costumList);
        }
        // イコールなものを探して達成にする
        for (int i = 0; i < costumeIDList.Count; i++)
        {
            // A bonus counts as achieved when its BonusId appears anywhere in the card's
            // PersonalBonusIds. The list has one bool per bonus, in the same order as
            // m_parameterAddValue.
            List<bool> equals = new List<bool>();
            for (int j = 0; j < costumeIDList[i].Count; j++)
            {
                bool isEqua = false;
                for (int k = 0; k < lockSkinID.Count; ++k)
                {
                    if (costumeIDList[i][j] == lockSkinID[k])
                    {
                        isEqua = true;
                        break;
                    }
                }
                equals.Add(isEqua);
            }
            m_isEqualParameter.Add(equals);
        }

        PersonalStatusMaster[] skinTable = MasterTable<PersonalStatusMaster>.GetArray();
        //skinidよりスキン名を取得
        for (int k = 0; k < skinIDList.Count; ++k)
        {
            List<string> lockNameList = new List<string>();
            for (int i = 0; i < skinIDList[k].Count; ++i)
            {
                for (int j = 0; j < skinTable.Length; j++)
                {
                    // Every PersonalStatusMaster row whose ID matches contributes a name, so a
                    // status with no match adds nothing and one with several matches adds several
                    // names.
                    if (skinIDList[k][i] == skinTable[j].MstPersonalStatusId)
                    {
                        lockNameList.Add(skinTable[j].PersonalStatusName);
                    }
                }
            }
            m_lockSkinNames.Add(lockNameList);
        }

        //--------------//
        // カテゴリ計算 //
        //--------------//
        MapClear();

        // The detail window starts hidden after MapClear has reset the buttons.
        m_PersonalCategoryWindow.gameObject.SetActive(false);
    }

    // 現在装備状況マップ初期化
    private void CurrentMapUpdate(CardData3 currentValue)
    {
        m_currentValue = currentValue.PersonalValueList;
        List<int> map = new List<int>(m_currentValue);
        // The list is copied before MapAdjustmenValue is given it, so m_currentValue is not
        // changed by that call.
        PersonalMapConverter.MapAdjustmenValue(map);
        List<Vector2> currentPoints = PersonalMapConverter.ConvertCoordinateList(map, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_RADIUS);
        m_personalMap.SetVertices(currentPoints);

        // Both polygons start with the same shape, and UpdateStart later moves only
        // m_AfterPersonalMap.
        m_AfterPersonalMap.SetVertices(currentPoints);
    }
    #endregion Private function

    // マップクリア(全てのボタンが押せるように)
    private void MapClear()
    {
        // Resets the selection so that the next OnCategoryDown with any index, including the
        // previous one, is handled.
        m_selectCategoryNum = -1;
        for (int i = 0; i < m_CategoryBtnImgs.Length; ++i)
        {
            ImageExtensions.SetSprite(m_CategoryBtnImgs[i], m_categoryBtnTexsOff[i], false);//ボタン画像セット
            // The loop indexes m_CategoryButtons and m_categoryBtnTexsOff by the image count, so
            // neither may be shorter than m_CategoryBtnImgs.
            m_CategoryButtons[i].enabled = true;
        }
    }

    // カテゴリウィンドウが閉じられた時
    private void OnCategoryWindowClosed()
    {
        // Passed to the window as its close callback in OnCategoryDown. It frees every button and
        // then notifies the owner through the event set in Init.
        MapClear();

        if (m_setCategoryButtonEvent != null) { m_setCategoryButtonEvent(true); }
    }

    // カテゴリ選択処理
    public void OnCategoryDown(int num)
    {
        // Pressing the selected category again does nothing. The pressed button is also disabled
        // below.
        if (m_selectCategoryNum == num) { return; }
        m_selectCategoryNum = num;
        SoundManager.PlaySE(8u, false);
        // The selection is recorded and the sound plays before this check, so when there is no
        // category data the index stays set, but the buttons and window stay unchanged.
        if (m_parameterAddValue.Count == 0) { return; }
        if (m_setCategoryButtonEvent != null) { m_setCategoryButtonEvent(false); }
        // 選択以外のカテゴリをreleaseに
        for (int i = 0; i < m_CategoryBtnImgs.Length; ++i)
        {
            // Only the pressed button shows its "on" sprite and is disabled. Every other button
            // gets its "off" sprite and stays enabled.
            if (i == num)
            {
                ImageExtensions.SetSprite(m_CategoryBtnImgs[i], m_categoryBtnTexs[i], false);
                m_CategoryButtons[i].enabled = false;
            }
            else
            {
                ImageExtensions.SetSprite(m_CategoryBtnImgs[i], m_categoryBtnTexsOff[i], false);
                m_CategoryButtons[i].enabled = true;
            }
        }
        // num indexes five parallel lists, so it must be below the number of category rows built
        // in MapUpdate and the length of m_defaultValue.
        m_PersonalCategoryWindow.Init(m_categoryName[num], m_defaultValue[num], m_parameterAddValue[num], m_lockSkinNames[num], m_isEqualParameter[num], OnCategoryWindowClosed);
        m_PersonalCategoryWindow.gameObject.SetActive(true);
    }

    // カテゴリを閉じる
    public void CategoryWindowClose()
    {
        // The window is closed through its own method with false. Whether OnCategoryWindowClosed
        // then runs depends on PersonalCategoryWindow.
        m_PersonalCategoryWindow.WindowClose(false);
    }

    public void MapUpdateSkip()
    {
        // Setting the flag first makes a running UpdateStart stop at its next post-yield check
        // without writing another frame.
        m_updateSkip = true;
        List<int> map = new List<int>(m_afterValue);
        PersonalMapConverter.MapAdjustmenValue(map);
        List<Vector2> afterPoints = PersonalMapConverter.ConvertCoordinateList(map, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_RADIUS);
        // Jumps straight to the final shape and end colour instead of the curve-driven values.
        m_AfterPersonalMap.SetVertices(afterPoints);
        m_AfterPersonalMap.color = MOVE_OLD_COLOR;
    }
}
