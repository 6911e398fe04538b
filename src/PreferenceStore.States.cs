using System;

public partial class PreferenceStore
{
	// The local save files of the store, one state class per file and direction. Each carries the
	// caller's callback (CBHMJPKCPFO) and the store (AHMEGPJLBHK) into the FileUtility handlers:
	// LJMOKEHGAHJ reads or writes the file's values, DMEEKNFBBDD notes a failure and FDNLJOAFHII,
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
		internal Action<bool> CBHMJPKCPFO;
		internal PreferenceStore AHMEGPJLBHK;
		private bool failed;

		internal void DMEEKNFBBDD(FileHelper.FileError error)
		{
			failed = true;
		}

		internal void FDNLJOAFHII()
		{
			if (CBHMJPKCPFO != null)
			{
				CBHMJPKCPFO(!failed);
			}
		}
	}

	private sealed class AliasSaveState : FileState
	{
		internal void LJMOKEHGAHJ(FileHelper.IDataWriter writer)
		{
			PreferenceStore s = AHMEGPJLBHK;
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
		internal void LJMOKEHGAHJ(FileHelper.IDataReader reader)
		{
			PreferenceStore s = AHMEGPJLBHK;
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
		internal void LJMOKEHGAHJ(FileHelper.IDataWriter writer)
		{
			writer.Write8(AHMEGPJLBHK.Prefix);
			writer.Write8(AHMEGPJLBHK.Query);
			writer.Write8(AHMEGPJLBHK.Tag);
		}
	}

	private sealed class PrefixLoadState : FileState
	{
		internal void LJMOKEHGAHJ(FileHelper.IDataReader reader)
		{
			AHMEGPJLBHK.Prefix = reader.ReadString();
			AHMEGPJLBHK.Query = reader.ReadString();
			AHMEGPJLBHK.Tag = reader.ReadString();
		}
	}

	private sealed class SourceSaveState : FileState
	{
		internal void LJMOKEHGAHJ(FileHelper.IDataWriter writer)
		{
			writer.Write8(AHMEGPJLBHK.Source);
			writer.Write8(AHMEGPJLBHK.Label);
		}
	}

	private sealed class SourceLoadState : FileState
	{
		internal void LJMOKEHGAHJ(FileHelper.IDataReader reader)
		{
			AHMEGPJLBHK.Source = reader.ReadString();
			AHMEGPJLBHK.Label = reader.ReadString();
		}
	}

	private sealed class QueryLoadState : FileState
	{
		internal void LJMOKEHGAHJ(FileHelper.IDataReader reader)
		{
			AHMEGPJLBHK.Origin = reader.ReadString();
			AHMEGPJLBHK.Footer = reader.ReadString();
		}
	}

	/// <summary>Writes the backup of the login identity.</summary>
	private sealed class KeyResetState : FileState
	{
		internal void LJMOKEHGAHJ(FileHelper.IDataWriter writer)
		{
			writer.Write8(AHMEGPJLBHK.Key);
			writer.Write3(AHMEGPJLBHK.Revision);
			writer.Write8(AHMEGPJLBHK.Source);
		}
	}

	/// <summary>Reads the backup of the login identity (LoadKey, LoadKeyFallback, SaveKey).</summary>
	private sealed class KeyState : FileState
	{
		internal void LJMOKEHGAHJ(FileHelper.IDataReader reader)
		{
			AHMEGPJLBHK.Key = reader.ReadString();
			AHMEGPJLBHK.Revision = reader.ReadUInt32();
			AHMEGPJLBHK.Source = reader.ReadString();
		}

		internal void NIJDFFJGALO(FileHelper.IDataReader reader) { LJMOKEHGAHJ(reader); }
		internal void MJCCMGBPDLN(FileHelper.IDataReader reader) { LJMOKEHGAHJ(reader); }
		internal void ANGBJEJACGB(FileHelper.FileError error) { DMEEKNFBBDD(error); }
		internal void DNEBMDMNCJM(FileHelper.FileError error) { DMEEKNFBBDD(error); }
		internal void FMBDEPKOHML() { FDNLJOAFHII(); }
	}
}
