/*
 * Writes primitive values to a stream through one BinaryWriter created in the constructor,
 * producing the layout PrimitiveReader reads back. Values go out in call order with no type tags,
 * so reading must mirror that order.
 */
using System.IO;

public class PrimitiveWriter : FileHelper.IDataWriter
{

    private BinaryWriter writer;

    public void Write11(int value)
    {
        writer.Write(value);
    }

    public void Write16(char[] buffer)
    {
        // Chars are encoded as UTF-8 with no count prefix, so the reader must know how many to
        // request from ReadChars.
        writer.Write(buffer);
    }

    public void Write3(uint value)
    {
        writer.Write(value);
    }

    public void Write18(byte[] buffer)
    {
        // Raw bytes with no length prefix, so ReadBytes needs the count from elsewhere.
        writer.Write(buffer);
    }

    public void Write2(ulong value)
    {
        writer.Write(value);
    }

    public void Write13(double value)
    {
        writer.Write(value);
    }

    public void Write8(string value)
    {
        // Writes a 7-bit encoded length prefix before the UTF-8 bytes, the form ReadString
        // expects.
        writer.Write(value);
    }

    public void Write6(string format, object arg0, object arg1)
    {
    }

    public void Write4(string format, object[] args)
    {

    }

    public PrimitiveWriter(Stream stream)
    {
        this.writer = (new BinaryWriter(stream));
    }

    public void Write14(decimal value)
    {
        writer.Write(value);
    }

    public void Write17(char value)
    {
        writer.Write(value);
    }

    public void Write7(string format, object arg0)
    {
    }

    public void Close8()
    {
        if (writer != null)
        {
            // Also closes the wrapped stream, and nulling the field makes a second Close8 do
            // nothing.
            writer.Close();
            writer = null;
        }
    }

    public void Write10(long value)
    {
        writer.Write(value);
    }

    public void Write12(float value)
    {
        writer.Write(value);
    }

    public void Write5(string format, object arg0, object arg1, object arg2)
    {
    }

    public void Write9(object value)
    {
    }

    public void Write15(char[] buffer, int index, int count)
    {
        // Writes count characters starting at index, and BinaryWriter throws if that range falls
        // outside buffer.
        writer.Write(buffer, index, count);
    }

    public void Write19(bool value)
    {
        writer.Write(value);
    }
}
