/// <summary>
/// The key of a HandlePool slot: the slot index in the low bits, a version above them and the
/// in-use bit on top. LOIKLMHIALA converts between the key and its raw value; GMLOALDIDBJ is the
/// invalid key and EEENPEIBGNN the in-use bit.
/// </summary>
public struct SlotKey
{
	public const uint GMLOALDIDBJ = uint.MaxValue;

	public const uint EEENPEIBGNN = 0x80000000u;

	private uint value;

	public static SlotKey LOIKLMHIALA(uint value)
	{
		SlotKey key;
		key.value = value;
		return key;
	}

	public static uint LOIKLMHIALA(SlotKey key)
	{
		return key.value;
	}
}
