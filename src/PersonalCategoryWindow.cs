using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// パーソナルマップのカテゴリ説明ウィンドウ.
/// </summary>
public class PersonalCategoryWindow : MonoBehaviour
{
}
