using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// カットインを種類ごとに一度だけ生成し、StartCutIn で初期化・表示して終了時にコールバックする.
/// </summary>
public class BattleCutInManager : SingletonMonoBehaviour<BattleCutInManager>
{
}
