using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトルキャラやエフェクトのオブジェクトを生成する.
/// </summary>
public class BattleDataFactory : SingletonMonoBehaviour<BattleDataFactory>
{
}
