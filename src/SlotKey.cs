/// <summary>
/// The key of a HandlePool slot: the slot index in the low bits, a version above them and the
/// in-use bit on top. LOIKLMHIALA converts between the key and its raw value; InvalidKey is the
/// invalid key and InUseBit the in-use bit.
/// </summary>
public struct SlotKey
{
	public const uint InvalidKey = uint.MaxValue;

	public const uint InUseBit = 0x80000000u;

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
