using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトル1ウェーブ分のデータ(サーバーの wave).
/// </summary>
public class BattleUnit : SettingsReader
{
}
