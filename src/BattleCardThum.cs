using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// カードのサムネイル表示.
/// </summary>
public class BattleCardThum : MonoBehaviour
{
}
