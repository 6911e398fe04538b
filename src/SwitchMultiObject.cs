using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 番号で子オブジェクトの1つだけを表示するスイッチ.
/// </summary>
public class SwitchMultiObject : MonoBehaviour
{
}
