using UnityEngine;

/// <summary>
/// 立ち絵表示
/// The stand prefab's component: the stand texture and its size, ready once the texture is set.
/// </summary>
public class DisplayCharaStand : MonoBehaviour
{
	[SerializeField]
	private Texture2D m_Texture;

	public Texture2D Texture { get { return m_Texture; } }

	public bool IsReady { get { return m_Texture != null; } }

	public int Width { get { return m_Texture != null ? m_Texture.width / 2 : 0; } }

	public int Height { get { return m_Texture != null ? m_Texture.height / 2 : 0; } }
}
