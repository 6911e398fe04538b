using System;
using System.Collections;

/// <summary>
/// The file calls of the game on top of FileHelper, under the names its callers use: existence
/// checks and deletes hand on to FileHelper as they are; the typed reads and writes pick the
/// reader/writer and the encryption for the kind of file:
/// save files (PreferenceStore, ReviewFlow ...) are binary (PrimitiveReader/Writer) and encrypted
/// with SaveKeyIndex; the cache lists of the downloader are read as plain text (TextStreamReader);
/// downloaded files and the lists are written as the caller asks (WriteFile).
/// </summary>
public static class FileUtility
{
	/// <summary>Key of the save files' encryption (TripleDesStreamProvider's seed).</summary>
	public const int SaveKeyIndex = 0;

	/// <summary>No encryption.</summary>
	public const int NoKey = -1;

	public static bool FileExists(string path)
	{
		return FileHelper.FileExists(path);
	}

	public static bool DeleteFile(string path)
	{
		return FileHelper.DeleteFile(path);
	}

	public static bool DirectoryExists(string directory)
	{
		return FileHelper.DirectoryExists(directory);
	}

	public static bool DeleteDirectory(string path)
	{
		return FileHelper.DeleteDirectory(path);
	}

	/// <summary>Adds the paths of the files in directory that match pattern to files.</summary>
	public static void GetFiles(string directory, string pattern, ref ArrayList files, bool recursive)
	{
		FileHelper.GetFiles(directory, pattern, ref files, recursive);
	}

	public static void ReadEntries(string directory, string pattern, ref ArrayList files, bool recursive)
	{
		FileHelper.GetFiles(directory, pattern, ref files, recursive);
	}

	public static void GetFileList(string directory, string pattern, ref ArrayList files, bool recursive)
	{
		FileHelper.GetFiles(directory, pattern, ref files, recursive);
	}

	public static void CollectFiles(string directory, string pattern, ref ArrayList files, bool recursive)
	{
		FileHelper.GetFiles(directory, pattern, ref files, recursive);
	}

	/// <summary>Writes an encrypted binary save file.</summary>
	public static void WriteSaveFile(string path, Action<FileHelper.IDataWriter> onWrite, Action<FileHelper.FileError> onError, Action onComplete, bool useThread)
	{
		FileHelper.WriteFile<PrimitiveWriter>(path, SaveKeyIndex, onWrite, onError, onComplete, useThread);
	}

	/// <summary>Reads an encrypted binary save file.</summary>
	public static void ReadSaveFile(string path, Action<FileHelper.IDataReader> onRead, Action<FileHelper.FileError> onError, Action onComplete, bool useThread)
	{
		FileHelper.ReadFile<PrimitiveReader>(path, SaveKeyIndex, onRead, onError, onComplete, useThread);
	}

	/// <summary>Writes a cache list of the downloader (the same choices as WriteFile).</summary>
	public static void WriteListFile(string path, Action<FileHelper.IDataWriter> onWrite, Action<FileHelper.FileError> onError, Action onComplete, bool encrypt, bool binary, bool useThread)
	{
		WriteFile(path, onWrite, onError, onComplete, encrypt, binary, useThread);
	}

	/// <summary>Reads a plain text file.</summary>
	public static void ReadTextFile(string path, Action<FileHelper.IDataReader> onRead, Action<FileHelper.FileError> onError, Action onComplete, bool useThread)
	{
		FileHelper.ReadFile<TextStreamReader>(path, NoKey, onRead, onError, onComplete, useThread);
	}

	/// <summary>
	/// Writes a downloaded file: encrypted or not, binary (PrimitiveWriter) or text
	/// (StreamTextWriter), on a worker thread or not.
	/// </summary>
	public static void WriteFile(string path, Action<FileHelper.IDataWriter> onWrite, Action<FileHelper.FileError> onError, Action onComplete, bool encrypt, bool binary, bool useThread)
	{
		int key = encrypt ? SaveKeyIndex : NoKey;
		if (binary)
		{
			FileHelper.WriteFile<PrimitiveWriter>(path, key, onWrite, onError, onComplete, useThread);
		}
		else
		{
			FileHelper.WriteFile<StreamTextWriter>(path, key, onWrite, onError, onComplete, useThread);
		}
	}
}
