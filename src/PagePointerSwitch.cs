using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ページ位置を示すポインタの切り替え.
/// </summary>
public class PagePointerSwitch : MonoBehaviour
{
}
