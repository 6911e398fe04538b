/// <summary>
/// Reads and writes files through caller-chosen reader and writer types, and provides checked
/// delete, move, listing and directory helpers. WriteFile and ReadFile validate the path, pack
/// their arguments into an object array, and run the matching worker on a new thread or inline. The
/// worker opens the file and adds a crypto layer when keyIndex is zero or more. It then builds T by
/// reflection around the stream, passes it to the callback, and closes every layer. Failures reach
/// onError as FileError values and are formatted by ReportError.
/// </summary>
public static class FileHelper
{
	public interface IDataWriter
	{
		void Write19(bool value);
		void Write17(char value);
		void Write16(char[] buffer);
		void Write18(byte[] buffer);
		void Write14(decimal value);
		void Write13(double value);
		void Write11(int value);
		void Write10(long value);
		void Write9(object value);
		void Write12(float value);
		void Write8(string value);
		void Write3(uint value);
		void Write2(ulong value);
		void Write7(string format, object arg0);
		void Write4(string format, object[] args);
		void Write15(char[] buffer, int index, int count);
		void Write6(string format, object arg0, object arg1);
		void Write5(string format, object arg0, object arg1, object arg2);
		void Close8();
	}

	public interface IDataReader
	{
		bool ReadBoolean();
		byte ReadByte();
		byte[] ReadBytes(int count);
		byte[] ReadBytes();
		char ReadChar();
		char[] ReadChars(int count);
		decimal ReadDecimal();
		double ReadDouble();
		short ReadInt16();
		int ReadInt32();
		long ReadInt64();
		sbyte ReadSByte();
		float ReadSingle();
		string ReadString();
		ushort ReadUInt16();
		uint ReadUInt32();
		ulong ReadUInt64();
		string ReadAllText();
		void Close9();
		long ReadPosition();
	}

	public interface IEncryptionProvider
	{
		System.Security.Cryptography.CryptoStream CreateEncryptStream(System.IO.Stream stream, int keyIndex);
		System.Security.Cryptography.CryptoStream CreateDecryptStream(System.IO.Stream stream, int keyIndex);
		System.Security.Cryptography.SymmetricAlgorithm GetAlgorithm();
	}

	public enum FileError
	{
		NONE,
		FILE_NOT_FOUND,
		FILE_PATH_IS_OVER_LENGTH,
		Other
	}

	/// <summary>
	/// A single provider shared by every worker; keyIndex is passed to it unchanged.
	/// </summary>
	private static FileHelper.IEncryptionProvider encryptionProvider = new TripleDesStreamProvider();

	/// <summary>
	/// Only the path length is checked here; the worker creates any missing directories. With
	/// useThread the method returns at once, and onWrite, onError and onComplete all run on the new
	/// thread, so none of them has necessarily run when this method returns.
	/// </summary>
	public static void WriteFile<T>(string path, int keyIndex, System.Action<FileHelper.IDataWriter> onWrite, System.Action<FileHelper.FileError> onError, System.Action onComplete, bool useThread) where T : FileHelper.IDataWriter
	{
		if (FileHelper.IsPathTooLong(path))
		{
			if (onError != null)
			{
				onError(FileHelper.FileError.FILE_PATH_IS_OVER_LENGTH);
			}
			return;
		}
		// The slot order must match the casts in WriteFileWorker, because ParameterizedThreadStart
		// passes a single object.
		object[] array = new object[5];
		array[0] = path;
		array[1] = keyIndex;
		array[2] = onWrite;
		array[3] = onError;
		array[4] = onComplete;
		object[] argument = array;
		if (useThread)
		{
			System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(FileHelper.WriteFileWorker<T>));
			thread.Start(argument);
		}
		else
		{
			FileHelper.WriteFileWorker<T>(argument);
		}
	}

	private static void WriteFileWorker<T>(object state) where T : FileHelper.IDataWriter
	{
		object[] array = (object[])state;
		string path = (string)array[0];
		int keyIndex = (int)array[1];
		System.Action<FileHelper.IDataWriter> onWrite = (System.Action<FileHelper.IDataWriter>)array[2];
		System.Action<FileHelper.FileError> onError = (System.Action<FileHelper.FileError>)array[3];
		System.Action onComplete = (System.Action)array[4];
		string directoryName = System.IO.Path.GetDirectoryName(path);
		// This runs before the try, so if CreateDirectory throws, neither onError nor onComplete
		// is called. A bare file name gives an empty directory name and skips this step.
		if (!string.IsNullOrEmpty(directoryName) && !System.IO.Directory.Exists(directoryName))
		{
			System.IO.Directory.CreateDirectory(directoryName);
		}
		System.IO.Stream baseStream = null;
		System.IO.Stream stream = null;
		FileHelper.IDataWriter writer = null;
		try
		{
			// FileMode.Create truncates an existing file, so a failed write leaves it cut short.
			stream = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None, 8, true);
			// A negative keyIndex writes plain bytes. Zero or more routes writes through the
			// crypto stream, and baseStream keeps the file stream so it can be closed last.
			if (0 <= keyIndex)
			{
				baseStream = stream;
				stream = FileHelper.encryptionProvider.CreateEncryptStream(baseStream, keyIndex);
			}
			if (onWrite != null)
			{
				// T needs a public constructor taking a Stream. Without one, GetConstructor
				// returns null, the Invoke call throws, and the catch reports Other. The writer is
				// built only when onWrite is given, so with no callback the file is created but no
				// writer puts anything into it.
				writer = (FileHelper.IDataWriter)((object)((T)((object)typeof(T).GetConstructor(new System.Type[]
				{
					typeof(System.IO.Stream)
				}).Invoke(new object[]
				{
					stream
				}))));
				onWrite(writer);
			}
		}
		catch (System.Exception ex)
		{
			if (onError != null)
			{
				onError(FileHelper.FileError.Other);
			}
			FileHelper.ReportError("Write", path, ex, null);
		}
		finally
		{
			// Layers close innermost first: the writer flushes into the crypto stream, the crypto
			// stream writes its final block into the file, and then the file stream closes.
			// onComplete runs after success and failure alike, after onError when there was one.
			if (writer != null)
			{
				writer.Close8();
			}
			if (stream != null)
			{
				stream.Close();
			}
			if (baseStream != null)
			{
				baseStream.Close();
			}
			if (onComplete != null)
			{
				onComplete();
			}
		}
	}

	/// <summary>
	/// Unlike WriteFile, a missing file is rejected up front with FILE_NOT_FOUND, before any thread
	/// starts.
	/// </summary>
	public static void ReadFile<T>(string path, int keyIndex, System.Action<FileHelper.IDataReader> onRead, System.Action<FileHelper.FileError> onError, System.Action onComplete, bool useThread) where T : FileHelper.IDataReader
	{
		FileHelper.FileError error = FileHelper.CheckFilePathError(path, "ReadFile");
		if (error != FileHelper.FileError.NONE)
		{
			if (onError != null)
			{
				onError(error);
			}
			return;
		}
		object[] array = new object[5];
		array[0] = path;
		array[1] = keyIndex;
		array[2] = onRead;
		array[3] = onError;
		array[4] = onComplete;
		object[] argument = array;
		if (useThread)
		{
			System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(FileHelper.ReadFileWorker<T>));
			thread.Start(argument);
		}
		else
		{
			FileHelper.ReadFileWorker<T>(argument);
		}
	}

	private static void ReadFileWorker<T>(object state) where T : FileHelper.IDataReader
	{
		object[] array = (object[])state;
		string path = (string)array[0];
		int keyIndex = (int)array[1];
		System.Action<FileHelper.IDataReader> onRead = (System.Action<FileHelper.IDataReader>)array[2];
		System.Action<FileHelper.FileError> onError = (System.Action<FileHelper.FileError>)array[3];
		System.Action onComplete = (System.Action)array[4];
		System.IO.Stream baseStream = null;
		System.IO.Stream stream = null;
		FileHelper.IDataReader reader = null;
		try
		{
			stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read, 8, true);
			if (0 <= keyIndex)
			{
				baseStream = stream;
				stream = FileHelper.encryptionProvider.CreateDecryptStream(baseStream, keyIndex);
			}
			if (onRead != null)
			{
				// The same Stream-constructor rule as the writer applies; the reader sees
				// decrypted bytes when keyIndex is zero or more.
				reader = ((T)((object)typeof(T).GetConstructor(new System.Type[]
				{
					typeof(System.IO.Stream)
				}).Invoke(new object[]
				{
					stream
				})));
				onRead(reader);
			}
		}
		catch (System.Exception ex)
		{
			if (onError != null)
			{
				onError(FileHelper.FileError.Other);
			}
			FileHelper.ReportError("Read", path, ex, null);
		}
		finally
		{
			// The same close order and completion rule as in WriteFileWorker.
			if (reader != null)
			{
				reader.Close9();
			}
			if (stream != null)
			{
				stream.Close();
			}
			if (baseStream != null)
			{
				baseStream.Close();
			}
			if (onComplete != null)
			{
				onComplete();
			}
		}
	}

	private static bool IsPathTooLong(string path)
	{
		// The comparison is strictly greater, so a 256-character path passes and a 257-character
		// one fails; a null path throws here.
		return 256 < path.Length;
	}

	private static FileHelper.FileError CheckFilePathError(string path, string caller)
	{
		System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
		FileHelper.FileError result = FileHelper.FileError.NONE;
		// Because of else-if, an over-long path is not checked for existence, so at most one
		// message is reported.
		if (FileHelper.IsPathTooLong(path))
		{
			list.Add("path.Length > 256");
			result = FileHelper.FileError.FILE_PATH_IS_OVER_LENGTH;
		}
		else if (!System.IO.File.Exists(path))
		{
			list.Add("File not Exists[" + path + "]");
			result = FileHelper.FileError.FILE_NOT_FOUND;
		}
		if (0 < list.Count)
		{
			FileHelper.ReportError("CheckFilePathError", path, null, list.ToArray());
		}
		return result;
	}

	public static bool DeleteFile(string path)
	{
		System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
		// Both checks run independently, so a long, missing path reports two messages. Any message
		// returns false without attempting the delete.
		if (256 < path.Length)
		{
			list.Add("path.Length > 256");
		}
		if (!System.IO.File.Exists(path))
		{
			list.Add("File not Exists[" + path + "]");
		}
		if (0 < list.Count)
		{
			FileHelper.ReportError("DeleteFile", path, null, list.ToArray());
			return false;
		}
		try
		{
			System.IO.File.Delete(path);
		}
		catch (System.Exception ex)
		{
			FileHelper.ReportError("DeleteFile", path, ex, null);
			return false;
		}
		return true;
	}

	public static void MoveFile(string sourcePath, string destPath)
	{
		if (!FileHelper.FileExists(sourcePath))
		{
			FileHelper.ReportError("MoveFile", sourcePath, null, new string[]
			{
				"File Not Found."
			});
			return;
		}
		// The destination is cleared first so that File.Move, which will not overwrite, can
		// proceed. File.Move is outside any try, so its exceptions reach the caller.
		if (FileHelper.FileExists(destPath))
		{
			FileHelper.DeleteFile(destPath);
		}
		System.IO.File.Move(sourcePath, destPath);
	}

	public static bool FileExists(string path)
	{
		return System.IO.File.Exists(path);
	}

	/// <summary>
	/// Matches are appended to the caller's list without clearing it. With recursive, each
	/// directory's own matches are added before the walk descends into its subdirectories, in
	/// GetDirectories order.
	/// </summary>
	public static void GetFiles(string directory, string searchPattern, ref System.Collections.ArrayList files, bool recursive = false)
	{
		string[] found = System.IO.Directory.GetFiles(directory, searchPattern);
		files.AddRange(found);
		if (!recursive)
		{
			return;
		}
		string[] directories = System.IO.Directory.GetDirectories(directory);
		string[] array = directories;
		for (int i = 0; i < array.Length; i++)
		{
			string subDirectory = array[i];
			FileHelper.GetFiles(subDirectory, searchPattern, ref files, recursive);
		}
	}

	public static bool DirectoryExists(string directory)
	{
		return System.IO.Directory.Exists(directory);
	}

	public static void CreateDirectory(string directory)
	{
		if (!FileHelper.DirectoryExists(directory))
		{
			System.IO.Directory.CreateDirectory(directory);
		}
	}

	public static bool DeleteDirectory(string path)
	{
		System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
		if (256 < path.Length)
		{
			list.Add("path.Length > 256");
		}
		if (!System.IO.Directory.Exists(path))
		{
			list.Add("Directory not Exists[" + path + "]");
		}
		if (0 < list.Count)
		{
			FileHelper.ReportError("DeleteDirectory", path, null, list.ToArray());
			return false;
		}
		try
		{
			// Passing true also removes all contained files and subdirectories.
			System.IO.Directory.Delete(path, true);
		}
		catch (System.Exception ex)
		{
			FileHelper.ReportError("DeleteDirectory", path, ex, null);
			return false;
		}
		return true;
	}

	private static void ReportError(string operation, string path, System.Exception exception, string[] messages = null)
	{
		// Builds text such as FileIO::Read(path=a/b.dat), then adds the exception message and each
		// extra message on its own line.
		string text = string.Format("FileIO::{0}(path={1})", operation, path);
		if (exception != null)
		{
			text = text + "\n" + exception.Message;
		}
		if (messages != null)
		{
			string[] array = messages;
			for (int i = 0; i < array.Length; i++)
			{
				string str = array[i];
				text = text + "\n" + str;
			}
		}
	}
}
