using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// スキルカットインのエフェクト設定.
/// </summary>
public class CutInSkillSetting : MonoBehaviour
{
}
