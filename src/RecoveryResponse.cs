using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 回復(コンティニュー)APIの応答.
/// </summary>
public class RecoveryResponse : SettingsReader
{
}
