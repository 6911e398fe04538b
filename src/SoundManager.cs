/*
 * Wraps two Music components behind static methods: one on a "Music" object, which also gets a
 * CriAtom, holds the shared ElnotecToitu bank for BGM, jingles and SE. The other, on a
 * "StoryVoice" object, holds one voice bank at a time. InstallMusic and InstallStoryVoice create
 * these objects on first use and read from the download folder's sound directory when its files
 * are present, else from the bundled "sound" folder. Each method that calls into a component first
 * checks that it exists, so calls made before installing do nothing, and those that return a value
 * return 0 or false. _story_voice_file_name remembers the last requested voice bank, so installing
 * the same name again is skipped until UninstallStoryVoice clears it.
 */
using UnityEngine;
using System;
using System.IO;

public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    /// <summary>
    /// Always true, so every enabled check in the play methods passes.
    /// </summary>
    private static bool enabled { get { return true; } }

    /// <summary>
    /// Created once by InstallMusic and never set back to null; UninstallMusic unloads its bank but
    /// keeps the component, so a later InstallMusic reuses it.
    /// </summary>
    private static Music _music;
    /// <summary>
    /// Created once by InstallStoryVoice and, like _music, never set back to null.
    /// </summary>
    private static Music _voice;
    /// <summary>
    /// Holds the name last passed to InstallStoryVoice, before any fallback; it is emptied by Start
    /// and by UninstallStoryVoice.
    /// </summary>
    private static string _story_voice_file_name;

    public delegate void VoiceCallback();

    private void Awake()
    {
        base.Awake();
    }

    private void Start()
    {
        // Start resets the static name, so a new SoundManager forgets the previous bank and its
        // next InstallStoryVoice loads even when the name repeats.
        _story_voice_file_name = string.Empty;
    }

    public static void InstallMusic(bool isForce = false)
    {
        if (null == _music)
        {
            // The object and its CriAtom are made only on the first call; later calls install into
            // the same Music.
            GameObject obj = new GameObject("Music");
            _music = obj.AddComponent<Music>();
			obj.AddComponent<CriAtom>();
        }
		// サーバーからDLしたサウンドを優先
		string path = Path.Combine(NumberFormatter.GetDownloadDirectory(), "sound");
		// DLした音声がなければデフォルトの音声を流す
		if( isForce || !File_exists(path) ) {
			// isForce skips the download check. A download folder missing any one of the three
			// files also falls back here, since File_exists needs all of them.
			path = "sound";
		}
        _music.Install("Elnotec", path, "ElnotecToitu.acf", "ElnotecToitu.acb", "ElnotecToitu.awb", null, null);
    }

    /// <summary>
    /// True only when the ACF, AWB and ACB files are all present under path.
    /// </summary>
    private static bool File_exists(string path) {
        return FileUtility.FileExists(Path.Combine(path, "ElnotecToitu.acf"))
        &&    FileUtility.FileExists(Path.Combine(path, "ElnotecToitu.awb"))
        &&    FileUtility.FileExists(Path.Combine(path, "ElnotecToitu.acb"));
    }

    public enum VoiceCategory
    {
        /// <summary>
        /// InstallVoice uses these member names, not their numbers, as bank file names.
        /// </summary>
        ElnotecToitu = 0,
        Story,
        Battle,
        Event,
        Menu,
    }
        
    public static void UninstallMusic()
    {
        if (null != _music)
        {
            _music.StopBGM (false);
            _music.StopAllSE(false);
            _music.Uninstall ();
        }
    }

    public static void SetVolume()
    {
        if (null != _music)
        {
            // Assigning each volume to itself calls the property setter again with the current
            // value.
            _music.BgmVolume = _music.BgmVolume;
            _music.SeVolume = _music.SeVolume;
        }
        if (null != _voice)
        {
            _voice.VoiceVolume = _voice.VoiceVolume;
        }
    }

    /// <summary>
    /// BGM再生命令
    /// </summary>
    public static void PlayBGM(uint id)
    {
        if (!enabled)
        {
            return;
        }
        if (null == _music)
        {
            return;
        }
        // Padded to at least three digits: id 5 gives bgm005, while id 1234 gives bgm1234.
        _music.PlayBGM("bgm" + id.ToString("000"), false, true, 3, 0);
    }

    public static void PlayBGM(GameConfig.SceneId id){
        // The enum's numeric value picks the cue, so a scene with value 4 plays bgm004.
        PlayBGM((uint)id);
    }

    public static void PlayJingle(uint id)
    {
        if (!enabled)
        {
            return;
        }
        if (null == _music)
        {
            return;
        }
        // Same call as PlayBGM with a jingle prefix, plus an explicit false as the sixth argument,
        // where PlayCrossBGM passes its streaming flag.
        _music.PlayBGM("jingle" + id.ToString("000"), false, true, 3, 0, false);
    }

    /// <summary>
    /// 変化するBGM再生命令(味方クロス中限定)
    /// </summary>
    public static void PlayCrossBGM(uint id, bool seamless = true, float crosstime = 3, float offset = 0, bool streaming = false)
    {
		if (null == _music)
		{
			return;
		}
        // Passes true as the second argument where PlayBGM passes false; the rest are this
        // method's own parameters.
        _music.PlayBGM("bgm" + id.ToString("000"), true, seamless, crosstime, offset, streaming);
    }

	// 了解ボイス再生
    public static uint PlayMenuVoice(int id, VoiceCallback func = null)
    {
        // id 7 gives mv_007. Menu voices play through _voice, so they are silent until a voice
        // bank is installed.
        string vname = "mv_" + id.ToString("000");
        return PlayVoice(vname, func);
    }
	// オススメ戦闘ボイス再生
    public static uint PlayBattleVoice(int id, VoiceCallback func = null)
    {
        string vname = "bv_" + id.ToString("000");
        return PlayVoice(vname, func);
    }
	public static uint PlaySE(uint id, bool loop = false){
		// The cast selects the overload that takes a callback; the flag reaches Music.PlaySE as its loop flag.
		return PlaySE(id, (VoiceCallback)null, loop);
	}
    public static uint PlaySE(uint id, VoiceCallback func, bool isLocal = false)
    {
        if (!enabled)
        {
            return 0;
        }
        if (null == _music)
        {
            return 0;
        }
        // Four digits here, not three: id 12 gives se_0012. The returned value is what
        // StopSEDirect and PitchSEDirect take; 0 means nothing was started here.
        return _music.PlaySE("se_" + id.ToString("0000"), func, isLocal);
    }

    public static uint PlaySE(string SEName, VoiceCallback func, bool isLocal = false)
    {
        if (!enabled)
        {
            return 0;
        }
        if (null == _music)
        {
            return 0;
        }

        return _music.PlaySE (SEName, func, isLocal);
    }

    /**
     * サウンドを一時停止
     */
    public static void PauseAllSE(){
        if (null == _music)
        {
            return;
        }
        _music.PauseAllSE();
    }
    /**
     * サウンドを再生
     */
    public static void ResumeAllSE(){
        if (null == _music)
        {
            return;
        }
        _music.ResumeAllSE();
    }

    public static void StopAllSE(bool LocalOnly = false, float time = 3)  // 再生中のSEを停止
    {
	    if (null == _music)
	    {
	        return;
	    }
	    _music.StopAllSE (LocalOnly, time);
    }

    public static void StopBGM(bool LocalOnly = false)  // 再生中のBGMを停止
    {
	    if (null == _music)
	    {
	        return;
	    }
	    _music.StopBGM (LocalOnly);
    }

    public static void FadeInVolumeBGM(float time = 2)    // BGMの音量をゆっくりフェードインしていく
    {
	    if (null == _music)
	    {
	        return;
	    }
	    _music.FadeInVolumeBGM (time);
    }
    public static void FadeOutVolumeBGM(float time = 2)    // BGMの音量をフェードアウトしていく
    {
	    if (null == _music)
	    {
	        return;
	    }
	    _music.FadeOutVolumeBGM (time);
    }

    public static void ChangeVolumeCrossBGM(float vol)
    {
        if (null == _music)
        {
            return;
        }
        _music.SetCrossVolume(vol);
    }

    /// <summary>
    /// サウンド停止
    /// </summary>
    public static void StopSEDirect(uint uid){
        if (null == _music)
        {
            return;
        }
        _music.StopSEDirect (uid);
    }

    /// <summary>
    /// SEグループ停止
    /// </summary>
    public static void StopSEGroup(uint GroupID, bool localOnly = false)
    {
        if (null == _music)
        {
            return;
        }
        _music.StopSEGroup (GroupID, localOnly);
    }

    /// <summary>
    /// SEのPitch操作
    /// </summary>
    public static void PitchSEDirect(uint uid, float pitch)
    {
        if (null == _music)
        {
            return;
        }
        _music.PitchSEDirect (uid, pitch);
    }


    //ストーリー音声用
	//通常ストーリー音声.
	public static void InstallMainStoryVoice(uint episode, uint chapter, string filename, System.Action callback)
	{
        // Episode 2, chapter 5 and file v01 give voice/main/2/5 joined to v01 by Path.Combine; a
        // rooted filename would be returned by Path.Combine unchanged.
        string location = "voice/main/" + episode + "/" + chapter;
        filename = Path.Combine(location, filename);
		InstallStoryVoice (filename, callback);
	}
	
    //イベントストーリー音声.
	public static void InstallEventStoryVoice(uint event_id,uint chapter, string filename, System.Action callback)
	{
		// Same layout as the main story, under voice/event and the event id.
		string location = "voice/event/" + event_id + "/" + chapter;
		filename = Path.Combine (location, filename);
		InstallStoryVoice (filename, callback);
	}

	//絆カード個別ストーリー音声.
	public static void InstallCardStoryVoice(uint card_id,string filename, System.Action callback)
	{
		// Card voices have no chapter level: voice/card/ plus the card id.
		string location = "voice/card/" + card_id;
		filename = Path.Combine (location, filename);
		InstallStoryVoice (filename, callback);
	}

    public static void InstallVoice(VoiceCategory category, System.Action callback)
    {
        // VoiceCategory.Battle loads a bank named Battle from the sound folder root, not from a
        // voice subfolder.
        InstallStoryVoice(category.ToString(), callback);
    }

    //ストーリー音声インストール.
	public static void InstallStoryVoice(string filename, System.Action callback = null)
	{
	// The StoryVoice object is created once and reused for every bank.
	if (null == _voice)
	{
	    GameObject obj = new GameObject("StoryVoice");
	    _voice = obj.AddComponent<Music>();
	}
        
    //連続再生時一回目をブロック
	if( filename == _story_voice_file_name )
	{
		// A repeated name returns without reloading and without invoking callback.
		return;
	}
	// The requested name is stored before the fallback below, so CheckVoiceFileName still matches
	// the requested name even when ElnotecAV_00 is the bank actually loaded.
	_story_voice_file_name = filename;

	// サーバーからDLしたサウンドを優先
	string path = Path.Combine(NumberFormatter.GetDownloadDirectory(), "sound");
	// DLした音声がなければデフォルトの音声を流す
	if( !FileUtility.FileExists(Path.Combine(path, filename + ".acb")) ) {
		// Only the .acb file is checked. When it is missing from the download folder, ElnotecAV_00
		// from the bundled sound folder is loaded instead.
		filename = "ElnotecAV_00";
		path = "sound";
	}
    // The ACF file is taken from the same folder as the bank.
    _voice.Install(filename, path, "ElnotecToitu.acf", filename + ".acb", filename + ".awb", null, callback);
}

    public static bool CheckVoiceFileName(string filename)
    {
        // Ordinal string equality against the last requested name, which stays set until
        // UninstallStoryVoice runs.
        if (filename == _story_voice_file_name)
        {
            return true;
        }
        return false;
    }

    //ストーリー音声破棄.
	public static void UninstallStoryVoice()
	{
	if (null != _voice)
	{
		_voice.Uninstall ();
        // Clearing the name lets the next InstallStoryVoice with the same name load again; if
        // _voice was never created, the name is left as it is.
        _story_voice_file_name = string.Empty;
	}
}

	//キャラセリフ再生.
	public static uint PlayBattleVoice(string vname, VoiceCallback func = null){
        return PlayVoice (vname, func);
    }

	//ストーリー音声再生.
	public static uint PlayStoryVoice(string vname, VoiceCallback func = null)
    {
        return PlayVoice(vname, func);
    }

    public static uint PlayVoiceName(string vname, VoiceCallback func = null)
    {
        return PlayVoice(vname, func);
    }

	//音声の長さ取得.
	public static float VoiceLenght(string voice_file_name)
	{
        if(_voice==null)return 0;
        // Returns 0 when no voice component exists; otherwise the value from MusicTime is
        // converted to a float through its string form.
        return float.Parse(_voice.MusicTime(voice_file_name).ToString());
	}

    /// <summary>
    /// 再生名から音声を再生する
    /// </summary>
    /// <param name="vname"></param>
    /// <returns></returns>
    private static uint PlayVoice(string vname, VoiceCallback func=null)
    {
        // A return of 0 means no voice was started, which PlayVoice<TActor> treats as nothing to
        // wait for.
        if( ! enabled || null == _voice) return 0;
        return _voice.PlayVoice(vname, func, false);
    }

	/// <summary>
    /// 音声再生停止
    /// </summary>
    /// <param name="uid">Playback identifier.</param>
    public static void StopVoice(uint uid){
		if (null == _voice){
			return;
		}
		// uid is the value returned by the voice play methods.
		_voice.StopVoiceDirect (uid);
	}

	/// <summary>
    /// 音声再生停止
    /// </summary>
    public static void StopAllVoice(){
		if (null == _voice){
			return;
		}
		_voice.StopAllVoice ();
	}

    //音声再生停止.
    public static void PauseAllVoice(){
        if (null == _voice){
            return;
        }
        _voice.PauseAllVoice ();
    }

    //音声再生停止再開.
    public static void ResumeAllVoice(){
        if (null == _voice){
            return;
        }
        _voice.ResumeAllVoice ();
    }

	/// <summary>
	/// Numbers of the se_NNNN cues that callers name.
	/// </summary>
	public static class CursorSE
	{
	    /// <summary>
	    /// CURSOR_OK and CURSOR_YES share 2, so both play se_0002 through PlaySE.
	    /// </summary>
	    public const uint CURSOR_OK = 2u;
	    public const uint CURSOR_YES = 2u;
	    public const uint CURSOR_NO = 3u;
	}

	public static class SystemSE
	{
	    public const uint PageMove = 6u;
	}

	public static class SE
	{
	    public const uint SE_WIN = 8u;
	}

	public static void PauseBGM(bool LocalOnly = false)
	{
	    if (null == _music)
	    {
	        return;
	    }
	    _music.PauseBGM();
	}

	public static void ResumeBGM(bool LocalOnly = false)
	{
	    if (null == _music)
	    {
	        return;
	    }
	    _music.ResumeBGM();
	}

	/// <summary>
	/// True while SE number id (cue se_NNNN) plays.
	/// </summary>
	public static bool IsPlayingSE(uint id)
	{
	    if (null == _music)
	    {
	        return false;
	    }
	    // Builds the same four-digit name as PlaySE, so id 8 checks se_0008.
	    return _music.IsPlayingSE("se_" + id.ToString("0000"));
	}

	/// <summary>
	/// Plays the story voice vname and waits until it ends (at once when nothing plays). The speaker's
	/// kind and CV name stay with the story side, which drives the lip sync from them.
	/// </summary>
	public static System.Collections.IEnumerator PlayVoice<TActor>(string vname, TActor actor, string cv)
	{
	    bool ended = false;
	    // ended is set by the voice callback; a return of 0 ends the coroutine at once, before any
	    // frame passes.
	    if (PlayStoryVoice(vname, () => ended = true) == 0)
	    {
	        yield break;
	    }
	    // Yields one frame at a time until the callback runs; if it has already run, the loop
	    // exits without yielding.
	    while (!ended)
	    {
	        yield return null;
	    }
	}
}
