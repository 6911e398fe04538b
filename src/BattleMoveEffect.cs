using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトル画面の揺れ・移動演出のルート.
/// </summary>
public class BattleMoveEffect : MonoBehaviour
{
}
