/// <summary>
/// Two switches of the draw screen that GachaResultAnimation sets: on (true, false) when the
/// reveal starts and for its first card, off (false, false) when the draw holds a top rarity.
/// CJLGIABIABD gives the one instance.
/// </summary>
public class GachaDrawSwitches
{
	private static GachaDrawSwitches s_Instance;

	/// <summary>First switch, as last set.</summary>
	public bool First { get; private set; }

	/// <summary>Second switch, as last set.</summary>
	public bool Second { get; private set; }

	public static GachaDrawSwitches CJLGIABIABD()
	{
		if (s_Instance == null)
		{
			s_Instance = new GachaDrawSwitches();
		}
		return s_Instance;
	}

	public void SetSwitches(bool first, bool second)
	{
		First = first;
		Second = second;
	}
}
