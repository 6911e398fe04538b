/*
 * Reads a union id and two GachaData values from a source object through Bind. Until Bind runs,
 * the id is 0 and both values are null.
 */
using UnityEngine;

public class RemoteDataRecord : SettingsReader
{
	private uint unionId;

	private GachaData singleValue;

	private GachaData multiValue;

	public RemoteDataRecord()
	{
	}

	public RemoteDataRecord(object source) : base(source)
	{
	}

	public uint UnionId
	{
		get
		{
			return unionId;
		}
		private set
		{
			unionId = value;
		}
	}

	public GachaData SingleValue
	{
		get
		{
			return singleValue;
		}
		private set
		{
			singleValue = value;
		}
	}

	public GachaData MultiValue
	{
		get
		{
			return multiValue;
		}
		private set
		{
			multiValue = value;
		}
	}

	public override void Bind(object source)
	{
		// Base binding runs first, before any of the ReadValue calls below.
		base.Bind(source);
		UnionId = ReadValue<uint>("mst_union_id");
		// Each GachaData wraps the raw object read under its own key.
		SingleValue = new GachaData(ReadValue<object>("single"));
		MultiValue = new GachaData(ReadValue<object>("multi"));
	}
}
