using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// クエストマスタ(mst_quest)の1行.
/// </summary>
public class QuestMaster : MasterTable<QuestMaster>
{
}
