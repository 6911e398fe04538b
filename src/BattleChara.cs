using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトルキャラ(味方/敵/PvP敵)の共通部分: 表示、HP、攻撃・被ダメージ・スキル演出.
/// </summary>
public class BattleChara : MonoBehaviour
{
}
