/*
 * Lays out one credit entry as a centered block with left and right columns placed side by side
 * below it, and records the running height in CurrentY.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CreditItem : MonoBehaviour {
  private const float LineOffset = 24f;
  private const float LineHeight = 34f;
  private const float ColumnGap = 9f;
  [SerializeField]
  private Text m_txtCenter;
  [SerializeField]
  private Text m_txtLeft;
  [SerializeField]
  private Text m_txtRight;
  private Vector3 m_tmpPosition = default(Vector3);
  public float CurrentY {
    get;
    private set;
  }

  public void Set(DelimitedText text) {
    m_txtCenter.text = text.Remainder;
    m_txtLeft.text = text.LeftParts;
    m_txtRight.text = text.RightParts;
    if (!CollectionUtil.IsNullOrEmpty<char>(text.Remainder)) {
      // Sets the height of the centered block; for example, two line breaks give 24 + 2*34 = 92.
      CurrentY = LineOffset + CountLineBreaks(text.Remainder) * LineHeight;
      m_txtCenter.gameObject.SetActive(true);
    }
    if (!CollectionUtil.IsNullOrEmpty<char>(text.LeftParts)) {
      CurrentY += ColumnGap;
      m_tmpPosition.Set(m_txtLeft.transform.localPosition.x, -CurrentY, m_txtLeft.transform.localPosition.z);
      m_txtLeft.transform.localPosition = m_tmpPosition;
    }
    if (!CollectionUtil.IsNullOrEmpty<char>(text.RightParts)) {
      // The right column reuses CurrentY, so both columns start at the same depth.
      m_tmpPosition.Set(m_txtRight.transform.localPosition.x, -CurrentY, m_txtRight.transform.localPosition.z);
      m_txtRight.transform.localPosition = m_tmpPosition;
    }
    if (!CollectionUtil.IsNullOrEmpty<char>(text.LeftParts)) {
      // Advances past the columns using only the left column's line count; three breaks add 24 +
      // 2*34 = 92.
      CurrentY += LineOffset + Mathf.Max(0, CountLineBreaks(text.LeftParts) - 1) * LineHeight;
    }
  }

  private static int CountLineBreaks(string value) {
    return value.Count(c => c == '\n');
  }
}
