using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// オン/オフで子オブジェクトのどちらか一方を表示するスイッチ.
/// </summary>
public class SwitchObject : MonoBehaviour
{
}
