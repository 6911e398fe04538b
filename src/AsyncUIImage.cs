using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 非同期に読み込んだスプライトを表示する画像.
/// </summary>
public class AsyncUIImage : MonoBehaviour
{
}
