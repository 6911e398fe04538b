/*
 * Adapts a StreamWriter over a caller-supplied stream to FileHelper.IDataWriter, writing each
 * value or format string as text. Raw byte arrays skip the text encoder and go straight to the
 * underlying stream, so text and bytes share one stream in call order.
 */
using System.IO;

public class StreamTextWriter : FileHelper.IDataWriter
{
	private StreamWriter writer;

	/// <summary>
	/// Closing the StreamWriter writes out any buffered text and also closes the stream passed to
	/// the constructor.
	/// </summary>
	public void Close8()
	{
		writer.Close();
	}

	public void Write11(int value)
	{
		writer.Write(value);
	}

	public void Write18(byte[] buffer)
	{
		// A null buffer is ignored, so nothing is flushed either.
		if (buffer == null)
		{
			return;
		}
		// Flushing first keeps order. Without it, Write8("ab") followed by Write18 would put the
		// bytes before "ab".
		writer.Flush();
		writer.BaseStream.Write(buffer, 0, buffer.Length);
	}

	/// <summary>
	/// Formatting follows string.Format rules, so a placeholder index past the end of args throws
	/// FormatException.
	/// </summary>
	public void Write4(string format, object[] args)
	{
		writer.Write(format, args);
	}

	public void Write3(uint value)
	{
		writer.Write(value);
	}

	public void Write2(ulong value)
	{
		writer.Write(value);
	}

	public void Write7(string format, object arg0)
	{
		writer.Write(format, arg0);
	}

	public void Write15(char[] buffer, int index, int count)
	{
		writer.Write(buffer, index, count);
	}

	public void Write13(double value)
	{
		writer.Write(value);
	}

	/// <summary>
	/// The writer buffers output, and this class exposes no flush, so text reaches the stream only
	/// when Close8 or Write18 runs. Encoding is UTF-8 without a byte-order mark.
	/// </summary>
	public StreamTextWriter(Stream stream)
	{
		writer = new StreamWriter(stream);
	}

	public void Write6(string format, object arg0, object arg1)
	{
		writer.Write(format, arg0, arg1);
	}

	public void Write17(char value)
	{
		writer.Write(value);
	}

	public void Write8(string value)
	{
		writer.Write(value);
	}

	public void Write14(decimal value)
	{
		writer.Write(value);
	}

	public void Write19(bool value)
	{
		writer.Write(value);
	}

	public void Write12(float value)
	{
		writer.Write(value);
	}

	public void Write9(object value)
	{
		writer.Write(value);
	}

	public void Write16(char[] buffer)
	{
		writer.Write(buffer);
	}

	public void Write10(long value)
	{
		writer.Write(value);
	}

	public void Write5(string format, object arg0, object arg1, object arg2)
	{
		writer.Write(format, arg0, arg1, arg2);
	}
}
