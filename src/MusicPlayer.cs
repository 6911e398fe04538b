/*
 * Plays one cue from a CRI Atom cue sheet through the attached CriAtomSource, with control over
 * looping, volume, pitch, priority and pausing. Initialize stores the Music owner, cue name and
 * cue sheet. Play checks that the cue exists, then a coroutine waits while the Music's bind status
 * is Set before starting playback. An optional end callback is stored and invoked at most once per
 * assignment: from Update when playback reaches PlayEnd, from Stop, or from OnDestroy.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CriAtomSource))]
public class MusicPlayer : MonoBehaviour
{
    //  Field
    //==============================
    private Music music = null;
    private string path = string.Empty;
    private bool isBgm = false;
    private bool isFocused = false;
    private SoundManager.VoiceCallback callback = null;
    private CriAtomSource source = null;

    public string Path
    {
        get { return path; }
    }

    public bool Looping
    {  
        get
        {
            if (null == source)
            {
                return false;
            }

            return source.loop;
        }
        set
        {
            source.loop = value;
        }
    }

    public CriAtomSource.Status PlaybackState
    {
        get
        {
            if (null == source)
            {
                return CriAtomSource.Status.Stop;
            }

            return source.status;
        }
    }

	//  Public Method
	//==============================
    public void Initialize(Music argMusic, string argPath, string cueSheet, float volume = 1f)
    {
        music = argMusic;
        path = argPath;
        source = this.GetComponent<CriAtomSource>();
        source.cueSheet = cueSheet;
        source.volume = volume;
    }

    public void SetVolume(float volume)
    {
        source.volume = volume;
    }

    public void Pitch(float pitch)
    {
        source.pitch = pitch;
    }

    public void SetPriority(int priority)
    {
        source.player.SetVoicePriority(priority);
    }

    /// <summary>
    /// Looks up the cue named by the argument, not the stored path, in the sheet's ACB and returns
    /// its length; returns 0 when the source, the ACB or the cue is missing.
    /// </summary>
    public long Time(string path, bool isBGM = false)
    {
        if (null != source)
        {
            CriAtomExAcb Acb = CriAtom.GetAcb(source.cueSheet);
            CriAtomEx.CueInfo Info;

            if (null != Acb && Acb.GetCueInfo(path, out Info))
            {
                return (long)(Info.length);
            }
        }

        return 0L;
    }

    #region MusicPlayer
    public void Change(string path, bool loop = false)
    {
        // Stops the current sound and restarts with the new cue through the same bind wait; any
        // stored callback is kept.
        source.Stop();
        this.path = path;
        StartCoroutine(PlayCoroutine(loop));
    }

    public void Play(bool loop)
    {
        Play(loop, null);
    }

    public void Play(bool loop, SoundManager.VoiceCallback callback)
    {
        CriAtomExAcb cueSheet = CriAtom.GetAcb(source.cueSheet);

        // On a missing sheet or cue, the callback runs at once and the object is destroyed. This
        // callback is not stored in the field first, so OnDestroy does not call it a second time.
        if (null == cueSheet || false == cueSheet.Exists(path))
        {
            if (null != callback)
            {
                callback();
            }
            Destroy(this.gameObject);
            return;
        }

        // Cleared so Update ignores a PlayEnd status left over from before the coroutine starts
        // the new cue.
        isBgm = false;
        this.callback = callback;
        StartCoroutine(PlayCoroutine(loop));
    }

    private IEnumerator PlayCoroutine(bool loop)
    {
        // Yields one frame at a time; music must already be set by Initialize, or this dereference
        // throws.
        while (Music.BindStatus.Set == music.CurrentBindStatus)
        {
            yield return null;
        }

        source.loop = loop;
        source.Play(path);

        // Only from here on may Update treat PlayEnd as the end of this cue.
        isBgm = true;
    }
    #endregion

    #region AudioPlayer
    public void Pause()
    {
        if (source.status == CriAtomSource.Status.Playing)
        {
            source.Pause(true);
        }
    }

    public void Resume()
    {
        if (source.status == CriAtomSource.Status.Playing)
        {
            source.Pause(false);
        }
    }

    public void Stop()
    {
        if (source.status == CriAtomSource.Status.Playing)
        {
            source.Stop();
            CallPlayEndCallback();
        }
    }
    #endregion

    #region EventFunc
    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        // Fields are reset and the source is fetched early so the properties work before
        // Initialize is called.
        music = null;
        path = string.Empty;
        source = null;
        callback = null;
        source = this.gameObject.GetComponent<CriAtomSource>();
    }

    private void OnApplicationFocus(bool focus)
    {
        // フォーカス外れた
        if (false == focus && false == source.IsPaused())
        {
            // Records that this component did the pausing, so that regaining focus unpauses only a
            // sound it paused itself.
            isFocused = true;
            source.Pause(!focus);
        }
        // フォーカス入った
        else if (true == focus && true == isFocused)
        {
            isFocused = false;
            source.Pause(!focus);
        }
    }

    private void Update()
    {
        // Fires the end callback once the cue started by PlayCoroutine has finished.
        if (null != callback && source.status == CriAtomSource.Status.PlayEnd && true == isBgm)
        {
            CallPlayEndCallback();
        }
    }

    private void OnDestroy()
    {
        CallPlayEndCallback();
    }
    #endregion

    #region CallBack
    private void CallPlayEndCallback()
    {
        if (null != callback)
        {
            callback();
            // Cleared after the call so that a later Update, Stop or OnDestroy does not invoke it
            // again.
            callback = null;
        }
    }
    #endregion
}
