using System.Collections;
using UnityEngine;

/// <summary>
/// 通常攻撃カットイン(味方/敵)の共通部分.
/// </summary>
public class BattleCutInAttack : BattleCutInBase
{
}
