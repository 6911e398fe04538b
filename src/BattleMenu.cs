using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトル中のメニューボタン群(メニュー・倍速).
/// </summary>
public class BattleMenu : MonoBehaviour
{
}
