/*
 * Holds one set of preference values in memory and saves or loads parts of it to five files
 * through FileUtility. Four files sit under save paths from GetSaveFilePath and one under a backup
 * path from GetBackupFilePath. Each load or save builds a small state object holding the caller's
 * callback and this store, then hands that object's methods to the file reader or writer to fill,
 * fail or report. Load methods first check that the file exists and report false right away if it
 * does not, leaving the properties as they were.
 */
using System;

public partial class PreferenceStore
{
    public string Key { get; set; }

    public int Priority { get; set; }

    public uint Revision { get; set; }

    public uint Interval { get; set; }

    public uint Quota { get; set; }

    public uint Timeout { get; set; }

    public uint Batch { get; set; }

    public uint Offset { get; set; }

    public uint Threshold { get; set; }

    public uint Delay { get; set; }

    public string Query { get; set; }

    public string Tag { get; set; }

    public string Prefix { get; set; }

    public uint Retries { get; set; }

    public QualityMode Mode { get; set; }

    public string Label { get; set; }

    public string Source { get; set; }

    public string Alias { get; set; }

    public string Origin { get; set; }

    public string Footer { get; set; }

    public static readonly float Tolerance = 0.01f;

    /// <summary>
    /// These defaults are applied only by ResetDefaults; the constructor leaves the same properties
    /// at zero.
    /// </summary>
    public static readonly uint DefaultInterval = 100;
    public static readonly uint DefaultQuota = 100;
    public static readonly uint DefaultTimeout = 100;
    public static readonly uint DefaultThreshold = 1;
    public static readonly uint DefaultDelay = 1;
    public static readonly uint DefaultOffset = 1;
    public static readonly uint DefaultRetries = 1;
    public static readonly QualityMode DefaultMode = QualityMode.Normal;


    /// <summary>
    /// Initializes a new instance of the <see cref="PreferenceStore"/> class.
    /// </summary>
    public PreferenceStore()
    {
        // A new store has every number at zero, every string empty and Mode at HiFast, so it does
        // not match ResetDefaults until that method is called.
        Key = string.Empty;
        Priority = 0;
        Interval = 0;
        Quota = 0;
        Timeout = 0;
        Batch = 0;
        Offset = 0;
        Threshold = 0;
        Delay = 0;
        Revision = 0;
        Query = string.Empty;
        Tag = string.Empty;
        Retries = 0;
        Mode = QualityMode.HiFast;
        Prefix = string.Empty;
        Source = string.Empty;
        Label = string.Empty;
        Alias = string.Empty;
        Origin = string.Empty;
        Footer = string.Empty;
    }

    /// <summary>
    /// Plain assignment with no check, so a null label is stored as given.
    /// </summary>
    public void SetLabel(string value)
    {
        Label = value;
    }

    public void SetMode(QualityMode value)
    {
        Mode = value;
    }

    public int GetPriority()
    {
        return Priority;
    }

    public void SetBatch(uint value)
    {
        Batch = value;
    }

    public void SetFooter(string value)
    {
        Footer = value;
    }

    public string GetSource()
    {
        return Source;
    }

    /// <summary>
    /// SetSourceRaw and SetSource both assign Source directly and behave the same.
    /// </summary>
    public void SetSourceRaw(string value)
    {
        Source = value;
    }

    public void SetSource(string value)
    {
        Source = value;
    }

    public void SetQuota(uint value)
    {
        Quota = value;
    }

    public uint GetTimeout()
    {
        return Timeout;
    }

    /// <summary>
    /// Touches only Interval, Quota, Timeout, Threshold, Delay, Retries and Mode. Key, Priority,
    /// Batch, Offset, Revision and every string keep their values. For example, after the
    /// constructor Interval is 0, and after this call it is 100.
    /// </summary>
    public void ResetDefaults()
    {
        Interval = DefaultInterval;
        Quota = DefaultQuota;
        Timeout = DefaultTimeout;
        Threshold = DefaultThreshold;
        Delay = DefaultDelay;
        Retries = DefaultRetries;
        Mode = QualityMode.Normal;
    }


    /// <summary>
    /// Each Has method checks the file used by the Load and Save pair of the same name: Alias uses
    /// SaveFileName, Prefix uses UserSaveFileName, Source uses DataConnectSaveFileName and Query
    /// uses TokenSaveFileName.
    /// </summary>
    public bool HasAlias()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.SaveFileName));
    }

    public bool HasPrefix()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.UserSaveFileName));
    }

    public bool HasSource()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.DataConnectSaveFileName));
    }

    public bool HasQuery()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.TokenSaveFileName));
    }

    /// <summary>
    /// The backup path is built with GetBackupFilePath, while the other four paths use GetSaveFilePath.
    /// LoadKey, LoadKeyFallback, SaveKey, ResetKey and ClearCachedKeys use the same builder, and
    /// all five must keep matching this check or they will look at a different file.
    /// </summary>
    public bool HasKey()
    {
        return FileUtility.FileExists(NumberFormatter.GetBackupFilePath(GameConfig.BackupUserSaveFileName));
    }

    /// <summary>
    /// Deletes each of the five files that exists and skips the rest, so calling it with no files
    /// present does nothing. The properties in memory are not changed, so a later save writes them
    /// again.
    /// </summary>
    public void ClearCachedKeys()
    {
        string aliasPath = NumberFormatter.GetSaveFilePath(GameConfig.SaveFileName);
        if (FileUtility.FileExists(aliasPath))
        {
            FileUtility.DeleteFile(aliasPath);
        }

        string prefixPath = NumberFormatter.GetSaveFilePath(GameConfig.UserSaveFileName);
        if (FileUtility.FileExists(prefixPath))
        {
            FileUtility.DeleteFile(prefixPath);
        }

        string keyPath = NumberFormatter.GetBackupFilePath(GameConfig.BackupUserSaveFileName);
        if (FileUtility.FileExists(keyPath))
        {
            FileUtility.DeleteFile(keyPath);
        }

        string queryPath = NumberFormatter.GetSaveFilePath(GameConfig.TokenSaveFileName);
        if (FileUtility.FileExists(queryPath))
        {
            FileUtility.DeleteFile(queryPath);
        }

        string sourcePath = NumberFormatter.GetSaveFilePath(GameConfig.DataConnectSaveFileName);
        if (FileUtility.FileExists(sourcePath))
        {
            FileUtility.DeleteFile(sourcePath);
        }
    }

    /// <summary>
    /// The callback and store are placed on the state object before the read starts, so its
    /// handlers can reach both whenever the reader calls them. A null callback is allowed; the
    /// result is then simply dropped.
    /// </summary>
    public void LoadSource(Action<bool> callback = null)
    {
        SourceLoadState state = new SourceLoadState();
        state.ResultCallback = callback;
        state.Store = this;
        string path = NumberFormatter.GetSaveFilePath(GameConfig.DataConnectSaveFileName);
        if (FileUtility.FileExists(path))
        {
            // Passes three handlers from the state object: one to copy values, one for a failed
            // read and one to report the result.
            FileUtility.ReadSaveFile(path, state.TransferValues, state.MarkFailed, state.ReportResult, false);
        }
        else
        {
            // With no file, nothing is read and the caller hears false straight away, before this
            // method returns.
            if (callback != null)
            {
                callback(false);
            }
        }
    }

    /// <summary>
    /// SaveQuery is the only save that hands OnSuccess to the writer. The other saves pass
    /// ReportResult from their own state classes.
    /// </summary>
    public void SaveQuery(Action<bool> callback = null)
    {
        QuerySaveState state = new QuerySaveState();
        state.callback = callback;
        state.owner = this;
        // Creates the save directory before writing so that the write does not target a folder
        // that is missing.
        NumberFormatter.CreateSaveDirectory();
        string path = NumberFormatter.GetSaveFilePath(GameConfig.TokenSaveFileName);
        // No existence check here, so the write either creates the file or replaces an existing
        // one.
        FileUtility.WriteSaveFile(path, state.WriteOriginFooter, state.OnFailure, state.OnSuccess, false);
    }

    /// <summary>
    /// Writes the file that LoadSource and HasSource use, and follows the same directory, path and
    /// handler order as SavePrefix and SaveAlias.
    /// </summary>
    public void SaveSource(Action<bool> callback = null)
    {
        SourceSaveState state = new SourceSaveState();
        state.ResultCallback = callback;
        state.Store = this;
        NumberFormatter.CreateSaveDirectory();
        string path = NumberFormatter.GetSaveFilePath(GameConfig.DataConnectSaveFileName);
        FileUtility.WriteSaveFile(path, state.TransferValues, state.MarkFailed, state.ReportResult, false);
    }

    public void SavePrefix(Action<bool> callback = null)
    {
        PrefixSaveState state = new PrefixSaveState();
        state.ResultCallback = callback;
        state.Store = this;
        NumberFormatter.CreateSaveDirectory();
        string path = NumberFormatter.GetSaveFilePath(GameConfig.UserSaveFileName);
        FileUtility.WriteSaveFile(path, state.TransferValues, state.MarkFailed, state.ReportResult, false);
    }

    public void SaveAlias(Action<bool> callback = null)
    {
        AliasSaveState state = new AliasSaveState();
        state.ResultCallback = callback;
        state.Store = this;
        NumberFormatter.CreateSaveDirectory();
        string path = NumberFormatter.GetSaveFilePath(GameConfig.SaveFileName);
        FileUtility.WriteSaveFile(path, state.TransferValues, state.MarkFailed, state.ReportResult, false);
    }

    /// <summary>
    /// Reads the backup path. A missing file reports false, and an existing one hands the last
    /// argument false to the reader.
    /// </summary>
    public void LoadKey(Action<bool> callback = null)
    {
        KeyState state = new KeyState();
        state.ResultCallback = callback;
        state.Store = this;
        string path = NumberFormatter.GetBackupFilePath(GameConfig.BackupUserSaveFileName);
        if (FileUtility.FileExists(path))
        {
            FileUtility.ReadSaveFile(path, state.TransferValues, state.MarkFailed, state.ReportResult, false);
        }
        else
        {
            if (callback != null)
            {
                callback(false);
            }
        }
    }

    /// <summary>
    /// Differs from LoadKey in two ways: it passes true as the last reader argument, and it reports
    /// true when the file is missing. A caller that only checks the flag cannot tell a missing file
    /// from a successful read.
    /// </summary>
    public void LoadKeyFallback(Action<bool> callback = null)
    {
        KeyState state = new KeyState();
        state.ResultCallback = callback;
        state.Store = this;
        string path = NumberFormatter.GetBackupFilePath(GameConfig.BackupUserSaveFileName);
        if (FileUtility.FileExists(path))
        {
            FileUtility.ReadSaveFile(path, state.TransferValues, state.MarkFailed, state.ReportResult, true);
        }
        else
        {
            if (callback != null)
            {
                callback(true);
            }
        }
    }

    public void SaveKey(Action<bool> callback = null)
    {
        KeyState state = new KeyState();
        state.ResultCallback = callback;
        state.Store = this;
        string path = NumberFormatter.GetBackupFilePath(GameConfig.BackupUserSaveFileName);
        if (FileUtility.FileExists(path))
        {
            FileUtility.ReadSaveFile(path, state.TransferValues, state.MarkFailed, state.ReportResult, true);
        }
        else
        {
            if (callback != null)
            {
                callback(false);
            }
        }
    }

    /// <summary>
    /// Reads the same TokenSaveFileName file that SaveQuery writes and HasQuery checks.
    /// </summary>
    public void LoadQuery(Action<bool> callback = null)
    {
        QueryLoadState state = new QueryLoadState();
        state.ResultCallback = callback;
        state.Store = this;
        string path = NumberFormatter.GetSaveFilePath(GameConfig.TokenSaveFileName);
        if (FileUtility.FileExists(path))
        {
            FileUtility.ReadSaveFile(path, state.TransferValues, state.MarkFailed, state.ReportResult, false);
        }
        else
        {
            if (callback != null)
            {
                callback(false);
            }
        }
    }

    /// <summary>
    /// Calls CreateBackupDirectory, where the other save methods call CreateSaveDirectory. It writes the backup path
    /// without checking that the file exists, so it is the one method here that can create that
    /// file.
    /// </summary>
    public void ResetKey(Action<bool> callback = null)
    {
        // The state object is filled in before the directory is created and the write is started,
        // so its handlers always have the callback and the store.
        KeyResetState state = new KeyResetState();
        state.ResultCallback = callback;
        state.Store = this;
        NumberFormatter.CreateBackupDirectory();
        string path = NumberFormatter.GetBackupFilePath(GameConfig.BackupUserSaveFileName);
        FileUtility.WriteSaveFile(path, state.TransferValues, state.MarkFailed, state.ReportResult, false);
    }


    /// <summary>
    /// Reads the SaveFileName file that SaveAlias writes and HasAlias checks.
    /// </summary>
    public void LoadAlias(Action<bool> callback = null)
    {
        AliasLoadState state = new AliasLoadState();
        state.ResultCallback = callback;
        state.Store = this;
        string path = NumberFormatter.GetSaveFilePath(GameConfig.SaveFileName);
        if (FileUtility.FileExists(path))
        {
            FileUtility.ReadSaveFile(path, state.TransferValues, state.MarkFailed, state.ReportResult, false);
        }
        else
        {
            if (callback != null)
            {
                callback(false);
            }
        }
    }

    /// <summary>
    /// Reads the UserSaveFileName file that SavePrefix writes and HasPrefix checks.
    /// </summary>
    public void LoadPrefix(Action<bool> callback = null)
    {
        PrefixLoadState state = new PrefixLoadState();
        state.ResultCallback = callback;
        state.Store = this;
        string path = NumberFormatter.GetSaveFilePath(GameConfig.UserSaveFileName);
        if (FileUtility.FileExists(path))
        {
            FileUtility.ReadSaveFile(path, state.TransferValues, state.MarkFailed, state.ReportResult, false);
        }
        else
        {
            if (callback != null)
            {
                callback(false);
            }
        }
    }

    private sealed partial class QuerySaveState
    {
        /// <summary>
        /// May be null; each result handler checks it before calling.
        /// </summary>
        internal Action<bool> callback;
        /// <summary>
        /// Read only when a write method runs, so the file gets Origin and Footer as they are at
        /// that moment, not as they were when SaveQuery was called.
        /// </summary>
        internal PreferenceStore owner;

        /// <summary>
        /// Writes Origin and then Footer, each with Write8; that order is the file's layout.
        /// </summary>
        internal void WriteOriginFooter(FileHelper.IDataWriter writer)
        {
            writer.Write8(owner.Origin);
            writer.Write8(owner.Footer);
        }

        /// <summary>
        /// Writes exactly what WriteOriginFooter writes. SaveQuery hands only WriteOriginFooter,
        /// OnFailure and OnSuccess to the writer.
        /// </summary>
        internal void WriteOriginFooterRetry(FileHelper.IDataWriter writer)
        {
            writer.Write8(owner.Origin);
            writer.Write8(owner.Footer);
        }

        internal void WriteOriginFooterBatch(FileHelper.IDataWriter writer)
        {
            writer.Write8(owner.Origin);
            writer.Write8(owner.Footer);
        }

        /// <summary>
        /// The error value is ignored; every failure reaches the caller as false.
        /// </summary>
        internal void OnFailure(FileHelper.FileError error)
        {
            if (callback != null)
            {
                callback(false);
            }
        }

        internal void WriteOriginFooterQueue(FileHelper.IDataWriter writer)
        {
            writer.Write8(owner.Origin);
            writer.Write8(owner.Footer);
        }

        /// <summary>
        /// Same behavior as OnFailure: reports false when a callback is set.
        /// </summary>
        internal void OnFailureRetry(FileHelper.FileError error)
        {
            if (callback != null)
            {
                callback(false);
            }
        }

        /// <summary>
        /// Reports true once the writer signals success; nothing happens when no callback was
        /// given.
        /// </summary>
        internal void OnSuccess()
        {
            if (callback != null)
            {
                callback(true);
            }
        }

        internal void WriteOriginFooterLog(FileHelper.IDataWriter writer)
        {
            writer.Write8(owner.Origin);
            writer.Write8(owner.Footer);
        }

        /// <summary>
        /// Same behavior as OnSuccess.
        /// </summary>
        internal void OnSuccessNotify()
        {
            if (callback != null)
            {
                callback(true);
            }
        }

        internal void WriteOriginFooterCache(FileHelper.IDataWriter writer)
        {
            writer.Write8(owner.Origin);
            writer.Write8(owner.Footer);
        }

        internal void WriteOriginFooterSync(FileHelper.IDataWriter writer)
        {
            writer.Write8(owner.Origin);
            writer.Write8(owner.Footer);
        }

        internal void WriteOriginFooterFlush(FileHelper.IDataWriter writer)
        {
            writer.Write8(owner.Origin);
            writer.Write8(owner.Footer);
        }

        internal void WriteOriginFooterCommit(FileHelper.IDataWriter writer)
        {
            writer.Write8(owner.Origin);
            writer.Write8(owner.Footer);
        }

        /// <summary>
        /// Same behavior as OnSuccess.
        /// </summary>
        internal void OnSuccessFlush()
        {
            if (callback != null)
            {
                callback(true);
            }
        }

        /// <summary>
        /// Writes the same two strings in the same order as WriteOriginFooter.
        /// </summary>
        internal void WriteOriginFooterStore(FileHelper.IDataWriter writer)
        {
            writer.Write8(owner.Origin);
            writer.Write8(owner.Footer);
        }

        internal void WriteOriginFooterPersist(FileHelper.IDataWriter writer)
        {
            writer.Write8(owner.Origin);
            writer.Write8(owner.Footer);
        }
    }
}
