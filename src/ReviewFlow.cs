/*
 * Keeps one review status in memory and saves or loads it through a single save file, whose path
 * always comes from NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName). The many
 * getters, setters and the Status property all read or write the same field, and the many boolean
 * checks all ask whether that one file exists. Save methods build a RequestState holding the
 * caller's callback and this instance, then pass its writer and notify handlers to
 * FileUtility.WriteSaveFile. Load methods build a LoadState the same way for
 * FileUtility.ReadSaveFile, whose reader casts the stored uint back into the status. Clear methods
 * delete the file when it is present.
 */
using System;
using Elnotec;

public class ReviewFlow
{
    /// <summary>
    /// The only state in the class; every getter, setter and the Status property share it, and the
    /// constructor starts it at ReviewState.InReview.
    /// </summary>
    private ReviewState status;

    /// <summary>
    /// Each boolean check in this class tests the same path, so at any one moment they all return
    /// the same answer; nothing is cached, and every call asks FileUtility again.
    /// </summary>
    public bool IsProfileCached()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName));
    }

    public bool IsSessionAlive()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName));
    }

    /// <summary>
    /// Every status getter returns this same field, so a value set through any setter, the property
    /// or a load is visible through all of them.
    /// </summary>
    public ReviewState GetCurrentStatus()
    {
        return this.status;
    }

    public ReviewState GetLoadedStatus()
    {
        return this.status;
    }

    public bool IsTokenFresh()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName));
    }

    public bool HasPendingChanges()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName));
    }

    /// <summary>
    /// Loads the status from the save file; the LoadState keeps the callback and this instance so
    /// the handlers passed below can reach both when FileUtility invokes them.
    /// </summary>
    public void SubmitStatus(Action<bool> callback = null)
    {
        LoadState storey;
        storey = new LoadState();
        storey.Callback = callback;
        storey.Owner = this;
        // The path is built again on each call rather than stored, so every method follows
        // whatever GetSaveFilePath returns at that moment.
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        if (FileUtility.FileExists(str))
        {
            // ApplyStoredStatusCopy stores the read value through SetStoredStatus; the last
            // argument is true here, as in SyncStatusAndNotify, while SyncStatus and PushStatus
            // pass false.
            FileUtility.ReadSaveFile(str, new Action<FileHelper.IDataReader>(storey.ApplyStoredStatusCopy), new Action<FileHelper.FileError>(storey.AlertStarred), new Action(storey.AlertUnchanged), true);
        }
        else if (storey.Callback != null)
        {
            // With no file nothing is read and the status keeps its current value, for example
            // InReview on a new instance; the callback still gets true.
            storey.Callback(true);
        }
    }

    /// <summary>
    /// All setters write the one shared field, so the last call to any of them wins.
    /// </summary>
    public void SetStoredStatus(ReviewState state)
    {
        this.status = state;
    }

    public ReviewState GetStoredStatus()
    {
        return this.status;
    }

    public void SetCurrentStatus(ReviewState state)
    {
        this.status = state;
    }

    public bool IsDraftStored()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName));
    }

    public ReviewState GetReviewedStatus()
    {
        return this.status;
    }

    public ReviewState GetPendingStatus()
    {
        return this.status;
    }

    /// <summary>
    /// Saves the status; WriteActiveStatus reads the owner's status only when FileUtility invokes
    /// it, so a change made between this call and that moment is what reaches the file.
    /// </summary>
    public void FetchStatus(Action<bool> callback = null)
    {
        RequestState storey;
        storey = new RequestState();
        storey.Callback = callback;
        storey.Owner = this;
        // Only the save methods call CreateSaveDirectory before building the path; the load and
        // clear methods use the path as it is.
        NumberFormatter.CreateSaveDirectory();
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        // NotifyFailure receives the FileError and reports false; NotifyDone, the no-argument
        // handler, reports true.
        FileUtility.WriteSaveFile(str, new Action<FileHelper.IDataWriter>(storey.WriteActiveStatus), new Action<FileHelper.FileError>(storey.NotifyFailure), new Action(storey.NotifyDone), false);
    }

    public bool HasBackupCopy()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName));
    }

    /// <summary>
    /// Deletes the save file only when it exists, so calling it with no file does nothing; the
    /// in-memory status is untouched and a later save writes it back out.
    /// </summary>
    public void ClearStoredKey()
    {
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        if (FileUtility.FileExists(str))
        {
            FileUtility.DeleteFile(str);
        }
    }

    /// <summary>
    /// Same flow as FetchStatus, but the writer is WriteRemoteStatusCopy and true is passed as the
    /// last WriteSaveFile argument.
    /// </summary>
    public void FetchStatusForced(Action<bool> callback = null)
    {
        RequestState storey;
        storey = new RequestState();
        storey.Callback = callback;
        storey.Owner = this;
        NumberFormatter.CreateSaveDirectory();
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        FileUtility.WriteSaveFile(str, new Action<FileHelper.IDataWriter>(storey.WriteRemoteStatusCopy), new Action<FileHelper.FileError>(storey.NotifyRestored), new Action(storey.NotifyClosed), true);
    }

    /// <summary>
    /// Plain access to the shared field; the constructor and AssignStatusAgain go through it rather
    /// than a setter method.
    /// </summary>
    public ReviewState Status
    {
        get
        {
            return this.status;
        }
        set
        {
            this.status = value;
        }
    }

    public void SetLoadedStatus(ReviewState state)
    {
        this.status = state;
    }

    public void ClearSessionKey()
    {
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        if (FileUtility.FileExists(str))
        {
            FileUtility.DeleteFile(str);
        }
    }

    /// <summary>
    /// Loads through AssignStatusAgain, which sets Status; unlike SubmitStatus, a missing file
    /// reports false to the callback.
    /// </summary>
    public void SyncStatus(Action<bool> callback = null)
    {
        LoadState storey;
        storey = new LoadState();
        storey.Callback = callback;
        storey.Owner = this;
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        if (FileUtility.FileExists(str))
        {
            FileUtility.ReadSaveFile(str, new Action<FileHelper.IDataReader>(storey.AssignStatusAgain), new Action<FileHelper.FileError>(storey.AlertExpired), new Action(storey.AlertDeleted), false);
        }
        else if (storey.Callback != null)
        {
            storey.Callback(false);
        }
    }

    /// <summary>
    /// Writes through WriteRemoteStatusCopy with true as the last argument; errors reach
    /// NotifyExpired, which reports false.
    /// </summary>
    public void RefreshStatus(Action<bool> callback = null)
    {
        RequestState storey;
        storey = new RequestState();
        storey.Callback = callback;
        storey.Owner = this;
        NumberFormatter.CreateSaveDirectory();
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        FileUtility.WriteSaveFile(str, new Action<FileHelper.IDataWriter>(storey.WriteRemoteStatusCopy), new Action<FileHelper.FileError>(storey.NotifyExpired), new Action(storey.NotifyRetracted), true);
    }

    public ReviewState GetRemoteStatus()
    {
        return this.status;
    }

    public bool IsOfflineReady()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName));
    }

    public ReviewState GetCachedStatus()
    {
        return this.status;
    }

    public ReviewState GetLocalStatus()
    {
        return this.status;
    }

    /// <summary>
    /// Writes through WriteRemoteStatusAlt, which reads the same field as every other writer; both
    /// of its handlers report false.
    /// </summary>
    public void CheckStatus(Action<bool> callback = null)
    {
        RequestState storey;
        storey = new RequestState();
        storey.Callback = callback;
        storey.Owner = this;
        NumberFormatter.CreateSaveDirectory();
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        FileUtility.WriteSaveFile(str, new Action<FileHelper.IDataWriter>(storey.WriteRemoteStatusAlt), new Action<FileHelper.FileError>(storey.NotifyFailure), new Action(storey.NotifyRejected), false);
    }

    public bool HasPendingSync()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName));
    }

    public void ClearCachedKey()
    {
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        if (FileUtility.FileExists(str))
        {
            FileUtility.DeleteFile(str);
        }
    }

    public ReviewState GetDraftStatus()
    {
        return this.status;
    }

    public bool IsKeyRegistered()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName));
    }

    public void ClearTokenKey()
    {
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        if (FileUtility.FileExists(str))
        {
            FileUtility.DeleteFile(str);
        }
    }

    public void ClearProfileKey()
    {
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        if (FileUtility.FileExists(str))
        {
            FileUtility.DeleteFile(str);
        }
    }

    public ReviewState GetSavedStatus()
    {
        return this.status;
    }

    public bool HasLocalRecord()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName));
    }

    public ReviewState GetDefaultStatus()
    {
        return this.status;
    }

    public bool IsStatusCached()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName));
    }

    /// <summary>
    /// Same writer as FetchStatus; the handlers differ, and both NotifyRevoked and NotifyBlocked
    /// report false.
    /// </summary>
    public void RequestStatusUpdate(Action<bool> callback = null)
    {
        RequestState storey;
        storey = new RequestState();
        storey.Callback = callback;
        storey.Owner = this;
        NumberFormatter.CreateSaveDirectory();
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        FileUtility.WriteSaveFile(str, new Action<FileHelper.IDataWriter>(storey.WriteActiveStatus), new Action<FileHelper.FileError>(storey.NotifyRevoked), new Action(storey.NotifyBlocked), false);
    }

    public ReviewState GetActiveStatus()
    {
        return this.status;
    }

    public void SetRemoteStatus(ReviewState state)
    {
        this.status = state;
    }

    public bool HasRemoteCopy()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName));
    }

    public bool IsCacheWarm()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName));
    }

    public bool HasStoredSettings()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName));
    }

    /// <summary>
    /// Sets the starting value through the Status setter; it stays InReview until a setter or a
    /// load that finds the file replaces it.
    /// </summary>
    public ReviewFlow()
    {
        this.Status = ReviewState.InReview;
    }

    public void ClearPendingKey()
    {
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        if (FileUtility.FileExists(str))
        {
            FileUtility.DeleteFile(str);
        }
    }

    public void SetReviewedStatus(ReviewState state)
    {
        this.status = state;
    }

    /// <summary>
    /// Writes the field through the Status property via WriteCurrentStatus; write errors give false
    /// and NotifyFinished gives true.
    /// </summary>
    public void PollStatus(Action<bool> callback = null)
    {
        RequestState storey;
        storey = new RequestState();
        storey.Callback = callback;
        storey.Owner = this;
        NumberFormatter.CreateSaveDirectory();
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        FileUtility.WriteSaveFile(str, new Action<FileHelper.IDataWriter>(storey.WriteCurrentStatus), new Action<FileHelper.FileError>(storey.NotifyExpired), new Action(storey.NotifyFinished), false);
    }

    /// <summary>
    /// Despite loading rather than saving, it reads the file into the status through
    /// ApplyStoredStatus; a missing file reports false.
    /// </summary>
    public void PushStatus(Action<bool> callback = null)
    {
        LoadState storey;
        storey = new LoadState();
        storey.Callback = callback;
        storey.Owner = this;
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        if (FileUtility.FileExists(str))
        {
            FileUtility.ReadSaveFile(str, new Action<FileHelper.IDataReader>(storey.ApplyStoredStatus), new Action<FileHelper.FileError>(storey.AlertHidden), new Action(storey.AlertTagged), false);
        }
        else if (storey.Callback != null)
        {
            storey.Callback(false);
        }
    }

    public void ClearBackupKey()
    {
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        if (FileUtility.FileExists(str))
        {
            FileUtility.DeleteFile(str);
        }
    }

    /// <summary>
    /// Saves through WriteStoredStatusCopy with false as the last argument; both handlers report
    /// true to the callback.
    /// </summary>
    public void ReloadStatusSilently(Action<bool> callback = null)
    {
        RequestState storey;
        storey = new RequestState();
        storey.Callback = callback;
        storey.Owner = this;
        NumberFormatter.CreateSaveDirectory();
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        FileUtility.WriteSaveFile(str, new Action<FileHelper.IDataWriter>(storey.WriteStoredStatusCopy), new Action<FileHelper.FileError>(storey.NotifyCompleted), new Action(storey.NotifyResumed), false);
    }

    /// <summary>
    /// Loads through ApplyCurrentStatus with true as the last ReadSaveFile argument; a missing file
    /// reports true, as in SubmitStatus.
    /// </summary>
    public void SyncStatusAndNotify(Action<bool> callback = null)
    {
        LoadState storey;
        storey = new LoadState();
        storey.Callback = callback;
        storey.Owner = this;
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        if (FileUtility.FileExists(str))
        {
            FileUtility.ReadSaveFile(str, new Action<FileHelper.IDataReader>(storey.ApplyCurrentStatus), new Action<FileHelper.FileError>(storey.AlertSuspended), new Action(storey.AlertMuted), true);
        }
        else if (storey.Callback != null)
        {
            storey.Callback(true);
        }
    }

    public bool IsSyncAllowed()
    {
        return FileUtility.FileExists(NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName));
    }

    public void ClearDraftKey()
    {
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        if (FileUtility.FileExists(str))
        {
            FileUtility.DeleteFile(str);
        }
    }

    public void ClearOfflineKey()
    {
        string str = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
        if (FileUtility.FileExists(str))
        {
            FileUtility.DeleteFile(str);
        }
    }

    /// <summary>
    /// Context for one save call: a new instance per call keeps each caller's callback apart, and
    /// Owner lets the writer read the live status. Callback may be null, since the public methods
    /// default it, so every handler checks before invoking.
    /// </summary>
    private sealed class RequestState
    {
        internal Action<bool> Callback;
        internal ReviewFlow Owner;

        internal void WriteCurrentStatus(FileHelper.IDataWriter writer)
        {
            // The enum is written as its uint value, and LoadState reads it back with ReadUInt32
            // and a cast; a status whose underlying value is 2 is stored as 2 and restored as 2.
            writer.Write3((uint) this.Owner.Status);
        }

        internal void WriteActiveStatus(FileHelper.IDataWriter writer)
        {
            writer.Write3((uint) this.Owner.GetActiveStatus());
        }

        internal void NotifyRejected()
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        /// <summary>
        /// The error object is not inspected; any failure passed here becomes false for the caller.
        /// </summary>
        internal void NotifyFailure(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        internal void NotifyRetracted()
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        internal void NotifyBlocked()
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        internal void WriteRemoteStatusCopy(FileHelper.IDataWriter writer)
        {
            writer.Write3((uint) this.Owner.GetRemoteStatus());
        }

        internal void NotifyResumed()
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        internal void NotifyExpired(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        internal void NotifyCompleted(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        internal void NotifyDone()
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        internal void NotifyFinished()
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        internal void NotifyClosed()
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        internal void NotifyRevoked(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        internal void WriteStoredStatusCopy(FileHelper.IDataWriter writer)
        {
            writer.Write3((uint) this.Owner.GetStoredStatus());
        }

        internal void NotifyRestored(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        internal void WriteRemoteStatusAlt(FileHelper.IDataWriter writer)
        {
            writer.Write3((uint) this.Owner.GetRemoteStatus());
        }
    }

    /// <summary>
    /// Context for one load call, with the same roles as RequestState: a callback that may be null,
    /// and the instance whose status the reader overwrites.
    /// </summary>
    private sealed class LoadState
    {
        internal Action<bool> Callback;
        internal ReviewFlow Owner;

        internal void ApplyStoredStatus(FileHelper.IDataReader reader)
        {
            // The cast is not checked, so a stored number with no named ReviewState member still
            // becomes the status; C# enum casts do not validate.
            this.Owner.SetStoredStatus((ReviewState) reader.ReadUInt32());
        }

        internal void ApplyCurrentStatus(FileHelper.IDataReader reader)
        {
            this.Owner.SetCurrentStatus((ReviewState) reader.ReadUInt32());
        }

        internal void ApplyStoredStatusCopy(FileHelper.IDataReader reader)
        {
            this.Owner.SetStoredStatus((ReviewState) reader.ReadUInt32());
        }

        /// <summary>
        /// The FileError is ignored here as well, and the status keeps its previous value because
        /// the reader never ran to set it.
        /// </summary>
        internal void AlertExpired(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        internal void AlertUnchanged()
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        internal void AlertSuspended(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        internal void AlertDeleted()
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        /// <summary>
        /// Assigns through the Status property rather than a setter method; both end in the same
        /// field, so the result matches ApplyStoredStatus.
        /// </summary>
        internal void AssignStatusAgain(FileHelper.IDataReader reader)
        {
            this.Owner.Status = (ReviewState) reader.ReadUInt32();
        }

        internal void AlertHidden(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        internal void AlertMuted()
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }

        internal void AlertStarred(FileHelper.FileError error)
        {
            if (this.Callback != null)
            {
                this.Callback(true);
            }
        }

        internal void AlertTagged()
        {
            if (this.Callback != null)
            {
                this.Callback(false);
            }
        }
    }
}
