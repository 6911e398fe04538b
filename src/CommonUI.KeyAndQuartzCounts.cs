/*
 * Updates counters on the shared Instance: SetKeyValue shows the first num key icons in m_SpList,
 * and SetMagicQuartz1Num writes a formatted blue quartz count into m_MagicQuartz1Lbl.
 */
using UnityEngine;

using UnityEngine.UI;

public partial class CommonUI : CommonBehaviour<CommonUI>
{
    // >>================================================================================
    #region 鍵の


	/// <summary>
	/// 鍵のセット数を調整
	/// </summary>
	/// <param name="num">Num.</param>
	public static void SetKeyValue (int num)
	{

		for (int i = 0; i < Instance.m_SpList.Length; i++) {

			// Icons with an index below num are shown and the rest are hidden. For example, num 2
			// with five entries shows 0 and 1, num 0 or less hides all, and num above the length
			// shows all.
			Instance.m_SpList [i].SetActive (i < num);
		}

	}
    #endregion

    // >>================================================================================


    // >>================================================================================
    #region 魔法石


    #endregion

    // >>================================================================================

    // >>================================================================================
    #region ガチャポイント
	
	
    #endregion

    // >>================================================================================

    // ================================
    // 魔法石クォーツ（青）の数
    // ================================
    /// <summary>
    /// 魔法石クォーツ（青）の数を設定する
    /// </summary>
    /// <param name="value"></param>
    public static void SetMagicQuartz1Num(int value)
    {
        // The label gets the string from NumberFormatter.NumericalString, not value.ToString().
        Instance.m_MagicQuartz1Lbl.text = NumberFormatter.NumericalString(value);
    }
}
