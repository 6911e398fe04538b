using UnityEngine;

/// <summary>
/// The bloom effect component on a popup; the login bonus menu's popup animation receives it.
/// </summary>
public class UIEffect : MonoBehaviour
{
}
