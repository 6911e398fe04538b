using System;

public partial class PreferenceStore
{
	// The local save files of the store, one state class per file and direction. Each carries the
	// caller's callback (ResultCallback) and the store (Store) into the FileUtility handlers:
	// TransferValues reads or writes the file's values, MarkFailed notes a failure and ReportResult,
	// called when the file work ends, reports true unless it failed.
	//
	// What each file holds, in this order:
	//   SaveFileName           (Alias)  Alias, Key, Revision, Priority, then the game options
	//                                   Interval, Quota, Timeout, Threshold, Delay, Retries, Mode,
	//                                   Batch, Offset
	//   UserSaveFileName       (Prefix) Prefix, Query, Tag
	//   DataConnectSaveFileName(Source) Source, Label
	//   TokenSaveFileName      (Query)  Origin, Footer (written by QuerySaveState)
	//   BackupUserSaveFileName (Key)    Key, Revision, Source

	private abstract class FileState
	{
		internal Action<bool> ResultCallback;
		internal PreferenceStore Store;
		private bool failed;

		internal void MarkFailed(FileHelper.FileError error)
		{
			failed = true;
		}

		internal void ReportResult()
		{
			if (ResultCallback != null)
			{
				ResultCallback(!failed);
			}
		}
	}

	private sealed class AliasSaveState : FileState
	{
		internal void TransferValues(FileHelper.IDataWriter writer)
		{
			PreferenceStore s = Store;
			writer.Write8(s.Alias);
			writer.Write8(s.Key);
			writer.Write3(s.Revision);
			writer.Write11(s.Priority);
			writer.Write3(s.Interval);
			writer.Write3(s.Quota);
			writer.Write3(s.Timeout);
			writer.Write3(s.Threshold);
			writer.Write3(s.Delay);
			writer.Write3(s.Retries);
			writer.Write11((int)s.Mode);
			writer.Write3(s.Batch);
			writer.Write3(s.Offset);
		}
	}

	private sealed class AliasLoadState : FileState
	{
		internal void TransferValues(FileHelper.IDataReader reader)
		{
			PreferenceStore s = Store;
			s.Alias = reader.ReadString();
			s.Key = reader.ReadString();
			s.Revision = reader.ReadUInt32();
			s.Priority = reader.ReadInt32();
			s.Interval = reader.ReadUInt32();
			s.Quota = reader.ReadUInt32();
			s.Timeout = reader.ReadUInt32();
			s.Threshold = reader.ReadUInt32();
			s.Delay = reader.ReadUInt32();
			s.Retries = reader.ReadUInt32();
			s.Mode = (QualityMode)reader.ReadInt32();
			s.Batch = reader.ReadUInt32();
			s.Offset = reader.ReadUInt32();
		}
	}

	private sealed class PrefixSaveState : FileState
	{
		internal void TransferValues(FileHelper.IDataWriter writer)
		{
			writer.Write8(Store.Prefix);
			writer.Write8(Store.Query);
			writer.Write8(Store.Tag);
		}
	}

	private sealed class PrefixLoadState : FileState
	{
		internal void TransferValues(FileHelper.IDataReader reader)
		{
			Store.Prefix = reader.ReadString();
			Store.Query = reader.ReadString();
			Store.Tag = reader.ReadString();
		}
	}

	private sealed class SourceSaveState : FileState
	{
		internal void TransferValues(FileHelper.IDataWriter writer)
		{
			writer.Write8(Store.Source);
			writer.Write8(Store.Label);
		}
	}

	private sealed class SourceLoadState : FileState
	{
		internal void TransferValues(FileHelper.IDataReader reader)
		{
			Store.Source = reader.ReadString();
			Store.Label = reader.ReadString();
		}
	}

	private sealed class QueryLoadState : FileState
	{
		internal void TransferValues(FileHelper.IDataReader reader)
		{
			Store.Origin = reader.ReadString();
			Store.Footer = reader.ReadString();
		}
	}

	/// <summary>Writes the backup of the login identity.</summary>
	private sealed class KeyResetState : FileState
	{
		internal void TransferValues(FileHelper.IDataWriter writer)
		{
			writer.Write8(Store.Key);
			writer.Write3(Store.Revision);
			writer.Write8(Store.Source);
		}
	}

	/// <summary>Reads the backup of the login identity (LoadKey, LoadKeyFallback, SaveKey).</summary>
	private sealed class KeyState : FileState
	{
		internal void TransferValues(FileHelper.IDataReader reader)
		{
			Store.Key = reader.ReadString();
			Store.Revision = reader.ReadUInt32();
			Store.Source = reader.ReadString();
		}
	}
}
