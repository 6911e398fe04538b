/// <summary>
/// What a resource key holds: the type field of the key (bits 4 to 7, the fourth argument of
/// ResourceHandle.PackKeyLayoutD). Sprite loads pass 6, prefab and effect loads 3; the other
/// values name text data.
/// </summary>
public enum AssetKind
{
	AssetBundle = 3,
	Texture2D = 4,
	Sprite = 6
}
