using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 子のパーティクルエフェクトをまとめて再生・停止する.
/// </summary>
public class EffectGroup : MonoBehaviour
{
}
