// Stand-in for the CRI audio and file system libraries (CriAtom*, CriFs*): no sound is played. It keeps
// the state the game reads back: cue sheets added and removed, sources that play until stopped or
// paused, CPK bind requests that finish at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CriFsBinder : IDisposable
{
    static uint lastId;
    static readonly HashSet<uint> bound = new HashSet<uint>();

    internal uint Bind(string path)
    {
        uint id = ++lastId;
        bound.Add(id);
        return id;
    }

    public static void Unbind(uint bindId) { bound.Remove(bindId); }

    public void Dispose() { }
}

public class CriFsBindRequest
{
    public bool isDone { get; internal set; }
    public string error { get; internal set; }
    public uint bindId { get; internal set; }

    public IEnumerator WaitForDone(MonoBehaviour runner)
    {
        while (!isDone) yield return null;
    }
}

public static class CriFsUtility
{
    /// <summary>Binds a CPK file: done at once; the error names a file that is not there.</summary>
    public static CriFsBindRequest BindCpk(CriFsBinder binder, string path)
    {
        var request = new CriFsBindRequest { isDone = true };
        if (binder == null || string.IsNullOrEmpty(path) || !File.Exists(path))
            request.error = "CPK file not found: " + path;
        else
            request.bindId = binder.Bind(path);
        return request;
    }
}

public class CriAtomExAcb
{
    public string name { get; internal set; }
    public string acbPath { get; internal set; }

    /// <summary>The stand-in's cue sheets hold any named cue; its length is unknown (0).</summary>
    public bool Exists(string cueName) { return !string.IsNullOrEmpty(cueName); }

    public bool GetCueInfo(string cueName, out CriAtomEx.CueInfo info)
    {
        info = default(CriAtomEx.CueInfo);
        if (!Exists(cueName)) return false;
        info.name = cueName;
        return true;
    }
}

public class CriAtomCueSheet
{
    public string name;
    public string acbFile;
    public string awbFile;
    public CriAtomExAcb acb;
}

public static class CriAtomEx
{
    public struct CueInfo
    {
        public int id;
        public string name;
        public long length;
    }

    public static string registeredAcf { get; private set; }

    public static void RegisterAcf(CriFsBinder binder, string acfPath) { registeredAcf = acfPath; }

    public static void UnregisterAcf() { registeredAcf = null; }
}

public class CriAtomExPlayer
{
    public int voicePriority { get; private set; }

    public void SetVoicePriority(int priority) { voicePriority = priority; }
}

/// <summary>The library's manager component; holds the cue sheets that are added.</summary>
public class CriAtom : MonoBehaviour
{
    static readonly Dictionary<string, CriAtomCueSheet> cueSheets = new Dictionary<string, CriAtomCueSheet>();

    public static CriAtomCueSheet AddCueSheet(string name, string acbFile, string awbFile, CriFsBinder binder = null)
    {
        var sheet = new CriAtomCueSheet { name = name, acbFile = acbFile, awbFile = awbFile };
        sheet.acb = new CriAtomExAcb { name = name, acbPath = acbFile };
        cueSheets[name] = sheet;
        return sheet;
    }

    public static CriAtomExAcb GetAcb(string cueSheetName)
    {
        CriAtomCueSheet sheet;
        return cueSheetName != null && cueSheets.TryGetValue(cueSheetName, out sheet) ? sheet.acb : null;
    }

    public static void RemoveCueSheet(string name) { cueSheets.Remove(name); }
}

/// <summary>A sound source: plays a cue until it is stopped; Pause holds it.</summary>
public class CriAtomSource : MonoBehaviour
{
    public enum Status { Stop, Prep, Playing, PlayEnd, Error }

    public string cueSheet;
    public string cueName;
    public float volume = 1f;
    public float pitch;
    public bool loop;
    public CriAtomExPlayer player = new CriAtomExPlayer();

    Status playStatus = Status.Stop;
    bool paused;

    public Status status { get { return playStatus; } }

    public void Play(string cueName)
    {
        this.cueName = cueName;
        paused = false;
        playStatus = CriAtom.GetAcb(cueSheet) != null && !string.IsNullOrEmpty(cueName) ? Status.Playing : Status.Error;
    }

    public void Stop()
    {
        paused = false;
        playStatus = Status.Stop;
    }

    public void Pause(bool sw) { paused = sw && playStatus == Status.Playing; }

    public bool IsPaused() { return paused; }
}
