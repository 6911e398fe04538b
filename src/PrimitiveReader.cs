/*
 * Reads primitive values back from a stream by forwarding each call to one BinaryReader created in
 * the constructor, so values come out in the little-endian, length-prefixed layout that
 * BinaryWriter produces. The stream marks neither types nor boundaries, so callers must read the
 * same types in the same order they were written.
 */
using System.IO;

public class PrimitiveReader : FileHelper.IDataReader
{

    private BinaryReader reader;

    public decimal ReadDecimal()
    {
        return reader.ReadDecimal();
    }

    public byte ReadByte()
    {
        return reader.ReadByte();
    }

    public short ReadInt16()
    {
        return (short)reader.ReadInt16();
    }

    public PrimitiveReader(Stream stream)
    {
        this.reader = (new BinaryReader(stream));
    }

    public char ReadChar()
    {
        // Decodes one character with the reader's default UTF-8 encoding, so it may consume one to
        // several bytes.
        return reader.ReadChar();
    }

    public long ReadPosition()
    {
        return 0;
    }

    public string ReadString()
    {
        return reader.ReadString();
    }

    public double ReadDouble()
    {
        return reader.ReadDouble();
    }

    public uint ReadUInt32()
    {
        return reader.ReadUInt32();
    }

    public string ReadAllText()
    {
        // Returns only the next length-prefixed string, not the rest of the stream.
        return ReadString();
    }

    public float ReadSingle()
    {
        return reader.ReadSingle();
    }

    public long ReadInt64()
    {
        return reader.ReadInt64();
    }

    public ushort ReadUInt16()
    {
        return reader.ReadUInt16();
    }

    public int ReadInt32()
    {
        return reader.ReadInt32();
    }

    public bool ReadBoolean()
    {
        return reader.ReadBoolean();
    }

    public byte[] ReadBytes()
    {
        // A count of zero reads nothing and yields an empty array.
        return ReadBytes(0);
    }

    public ulong ReadUInt64()
    {
        return reader.ReadUInt64();
    }

    public void Close9()
    {
        if (reader != null)
        {
            // Closing the BinaryReader also closes the stream given to the constructor, and
            // nulling the field makes repeated calls do nothing, while later reads fail.
            reader.Close();
            reader = null;
        }
    }

    public sbyte ReadSByte()
    {
        return (sbyte)reader.ReadSByte();
    }

    public char[] ReadChars(int count)
    {
        return reader.ReadChars(count);
    }

    public byte[] ReadBytes(int count)
    {
        return reader.ReadBytes(count);
    }
}
