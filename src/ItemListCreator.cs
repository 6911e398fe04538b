using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アイテムのプレハブを行ごとに生成してリストを作る.
/// </summary>
public class ItemListCreator : MonoBehaviour
{
}
