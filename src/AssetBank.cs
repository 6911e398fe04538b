using UnityEngine;

/// <summary>
/// Scene component of the gacha result animation that its inspector links as m_AssetBank; the
/// animation reads nothing from it.
/// </summary>
public class AssetBank : MonoBehaviour
{
}
