using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// エリア詳細の出現敵アイコン.
/// </summary>
public class AppearEnemyItem : MonoBehaviour
{
}
