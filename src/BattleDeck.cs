using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 出撃デッキ(ページごとのカード並び)の表示.
/// </summary>
public class BattleDeck : MonoBehaviour
{
}
