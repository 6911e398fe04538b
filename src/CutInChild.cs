using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// カットインのプレハブ本体: アニメーターを再生・停止し、再生の終わりを知らせる.
/// </summary>
public class CutInChild : MonoBehaviour
{
}
