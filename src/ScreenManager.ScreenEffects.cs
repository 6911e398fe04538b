using UnityEngine;

/// <summary>
/// The screen-wide effect pieces that the gacha result screen reads: the screen animation, the
/// shared blur material and the five blur planes. They are scene objects set in the inspector;
/// a member whose object is not set answers null.
/// </summary>
public partial class ScreenManager : CommonBehaviour<ScreenManager>
{
	[SerializeField] private Animation m_ScreenAnimation = null;
	[SerializeField] private Material m_ScreenBlurMaterial = null;
	[SerializeField] private GameObject[] m_BlurPlanes = new GameObject[0];

	/// <summary>The screen animation, or null.</summary>
	public static Animation ScreenAnimation
	{
		get { ScreenManager m = Access(); return m != null ? m.m_ScreenAnimation : null; }
	}

	/// <summary>Whether the screen animation is playing.</summary>
	public static bool AnyAnimationPlaying
	{
		get { Animation anim = ScreenAnimation; return anim != null && anim.isPlaying; }
	}

	/// <summary>Stops the screen animation, so a screen that starts waits on its own animations only.</summary>
	public static void MLHPBAJKFLH()
	{
		Animation anim = ScreenAnimation;
		if (anim != null) anim.Stop();
	}

	/// <summary>The shared screen blur material, or null.</summary>
	public static Material GetScreenBurrMaterial()
	{
		ScreenManager m = Access();
		return m != null ? m.m_ScreenBlurMaterial : null;
	}

	public static GameObject IANKBACLPBO() { return BlurPlane(0); }
	public static GameObject LCFJPLLFKKF() { return BlurPlane(1); }
	public static GameObject KBBMLFEFKCI() { return BlurPlane(2); }
	public static GameObject KIEPJEJFEFG() { return BlurPlane(3); }
	public static GameObject IEAEMCMBAGK() { return BlurPlane(4); }

	private static GameObject BlurPlane(int index)
	{
		ScreenManager m = Access();
		return m != null && m.m_BlurPlanes != null && index < m.m_BlurPlanes.Length ? m.m_BlurPlanes[index] : null;
	}
}
