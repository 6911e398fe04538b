using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトル画面のUI(味方/敵のパネル)の出し入れ.
/// </summary>
public class BattleUI : MonoBehaviour
{
}
