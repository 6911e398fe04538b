using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトルキャラの並び(最大 BattleConfig.s_READONLY_CHARA_MAX 体)を持ち、演出を各キャラに振り分ける.
/// </summary>
public class BattleCharaManager : MonoBehaviour
{
}
