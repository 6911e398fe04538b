using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 報酬アイテムの表示(アイコン・個数).
/// </summary>
public class RewardItem : MonoBehaviour
{
}
