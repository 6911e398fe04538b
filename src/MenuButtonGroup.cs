using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 子の MenuButtonContents をボタンとしてまとめ、1つを選択状態にして選ばれた番号をコールバックする.
/// </summary>
public class MenuButtonGroup : MonoBehaviour
{
}
