using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 文字の周囲を円状に縁取るアウトライン.
/// </summary>
public class CircleOutline : UnityEngine.UI.Outline
{
}
