using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// オン/オフで画像を切り替える.
/// </summary>
public class UtilImageOnOff : MonoBehaviour
{
}
