using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトル結果画面.
/// </summary>
public class BattleResultManager : MonoBehaviour
{
}
