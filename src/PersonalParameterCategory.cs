using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// パーソナルマップのパラメータカテゴリ表示.
/// </summary>
public class PersonalParameterCategory : MonoBehaviour
{
}
