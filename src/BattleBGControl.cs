using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトル背景の切り替え.
/// </summary>
public class BattleBGControl : MonoBehaviour
{
}
