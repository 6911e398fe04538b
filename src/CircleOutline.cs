using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文字の周囲を縁取るアウトライン. 色を変えられる.
/// </summary>
public class CircleOutline : Outline
{
	public void SetColor(Color color)
	{
		effectColor = color;
	}
}
