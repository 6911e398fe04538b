/*
 * Keeps a serialized sprite array and finds sprites by exact, case-sensitive name.
 */
using UnityEngine;
using System;

public class UnityUIAtlas : MonoBehaviour {
	[SerializeField]
	private Sprite[] m_Sprites;
	
	
	public Sprite GetSprite(string name)
	{
		// Returns the first sprite whose name matches, or null when none does.
		return Array.Find<Sprite>(m_Sprites, delegate(Sprite s) { return s.name == name; });
	}
	
	public bool Contains(string name) {
		if(m_Sprites == null || m_Sprites.Length == 0)
			return false;
		return Array.Exists<Sprite>(m_Sprites, delegate(Sprite s) { return s.name == name; });
	}
	
	public void SetSprites(Sprite[] sprites) {
		// Keeps the caller's array itself, so later changes to it show here.
		m_Sprites = sprites;
	}
	public Sprite[] GetAll() {
		return m_Sprites;
	}
}
