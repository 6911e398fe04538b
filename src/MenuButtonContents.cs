using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MenuButtonGroup の1ボタン: 番号・文言・選択状態.
/// </summary>
public class MenuButtonContents : MonoBehaviour
{
}
