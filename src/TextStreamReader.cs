/*
 * Wraps a stream in a UTF-8 StreamReader, so FileHelper.ReadFile callbacks can get the whole text
 * through ReadAllText. Every other read member returns a fixed default value and never touches the
 * stream. Close9 releases the reader once, and later calls do nothing.
 */
using System.Security.Cryptography;
using System.IO;

public class TextStreamReader : FileHelper.IDataReader
{
	private StreamReader reader;

	public short ReadInt16()
	{
		return default(short);
	}

	public float ReadSingle()
	{
		return 0f;
	}

	public byte[] ReadBytes()
	{
		return ReadBytes(0);
	}

	public int ReadInt32()
	{
		return 0;
	}

	public bool ReadBoolean()
	{
		return false;
	}

	public string ReadAllText()
	{
		return reader.ReadToEnd();
	}

	public byte ReadByte()
	{
		return 0;
	}

	public uint ReadUInt32()
	{
		return 0u;
	}

	public long ReadPosition()
	{
		return 0L;
	}

	public ushort ReadUInt16()
	{
		return default(ushort);
	}

	public double ReadDouble()
	{
		return 0.0;
	}

	public void Close9()
	{
		if (reader != null)
		{
			reader.Close();
			reader = null;
		}
	}

	/// <summary>
	/// ReadFileWorker finds this constructor by reflection, so its single Stream parameter must
	/// stay as it is.
	/// </summary>
	public TextStreamReader(Stream stream)
	{
		reader = new StreamReader(stream, System.Text.Encoding.UTF8);
	}

	public byte[] ReadBytes(int count)
	{
		return null;
	}

	public char[] ReadChars(int count)
	{
		return null;
	}

	public ulong ReadUInt64()
	{
		return 0uL;
	}

	public decimal ReadDecimal()
	{
		return new decimal(0);
	}

	public char ReadChar()
	{
		return '0';
	}

	public string ReadString()
	{
		return string.Empty;
	}

	public long ReadInt64()
	{
		return 0L;
	}

	public sbyte ReadSByte()
	{
		return default(sbyte);
	}
}
