/*
 * Manages a CRI ADX audio setup on a Unity object that survives scene loads. Install records the
 * cue sheet's file paths and may bind a CPK archive, then registers the ACF and cue sheet in a
 * coroutine before calling back. Sound effects and voices each get their own MusicPlayer game
 * object, stored in a dictionary keyed by an increasing id, and LateUpdate destroys non-looping
 * ones whose playback has ended. Background music uses a current and a previous player that swap
 * roles for a cross-fade. Update advances the BGM fades on one shared timer and the SE fade on
 * another. Uninstall destroys the SE, voice and both BGM players, unbinds, removes the cue sheet
 * and resets all state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Music : MonoBehaviour
{
	/// <summary>
	/// None when files are read straight from a directory, Set once a CPK path is recorded, End
	/// after the bind request finishes, whether or not it succeeded.
	/// </summary>
	public enum BindStatus
	{
		None = 0,
		Set = 1,
		End = 2,
	}

	public delegate void PlayCallback();

	/// <summary>
	/// Length in seconds of the fade used by StopBGM(true); Update divides the elapsed
	/// Time.deltaTime sum by it.
	/// </summary>
	private readonly float stopFadeDuration = 3f;

	private string cueSheetName;

	private string acfPath;

	private string acbPath;

	private string awbPath;

	private string cpkPath;

	/// <summary>
	/// Live sound-effect players keyed by the id PlaySE returned.
	/// </summary>
	private Dictionary<uint, MusicPlayer> sePlayers;

	/// <summary>
	/// Incremented before use, so the first id is 1 and 0 stays free to mean a refused play.
	/// </summary>
	private uint seIdCounter;

	private Dictionary<uint, MusicPlayer> voicePlayers;

	private uint voiceIdCounter;

	/// <summary>
	/// The player that remains after a cross-fade; while one runs, it fades in as prevBgmPlayer
	/// fades out.
	/// </summary>
	private MusicPlayer bgmPlayer;

	/// <summary>
	/// Outgoing BGM player of a cross-fade; FinishCrossFade destroys it and clears the field.
	/// </summary>
	private MusicPlayer prevBgmPlayer;

	/// <summary>
	/// Target BGM level that every BGM fade in Update scales against.
	/// </summary>
	private float bgmVolume;

	private float seVolume;

	private float voiceVolume;

	private BindStatus bindStatus;

	private CriFsBinder binder;

	private uint bindId;

	private bool isCrossFading;

	/// <summary>
	/// The cross-fade, the stop fade and both volume fades share this value and fadeTime, so
	/// starting one resets the clock for the others.
	/// </summary>
	private float fadeDuration;

	private float fadeTime;

	/// <summary>
	/// Seconds the incoming BGM stays silent at the start of a cross-fade.
	/// </summary>
	private float fadeInDelay;

	private bool isStopFading;

	private bool isSeFadingOut;

	private float seFadeTime;

	private float seFadeDuration;

	private bool isBgmFadingOut;

	private bool isBgmFadingIn;

	private CriAtomExAcb acb;

	/// <summary>
	/// SE players whose volume Update lowers toward zero; StopFadingSe stops and destroys them when
	/// the fade ends or another fade starts.
	/// </summary>
	private List<MusicPlayer> fadingSePlayers = new List<MusicPlayer>();

	/// <summary>
	/// Buffer of ids to delete after LateUpdate walks a dictionary, because a Dictionary cannot be
	/// changed while it is enumerated.
	/// </summary>
	private List<uint> removeIds = new List<uint>();

	public float BgmVolume
	{
		get
		{
			// Reads the user preference scaled by PreferenceStore.Tolerance, not the bgmVolume
			// field the setter writes; PlayBGM uses this getter for new and changed players.
			return (float)UserSession.GetPreferences().Interval * PreferenceStore.Tolerance;
		}
		set
		{
			bgmVolume = value;
			// There may be no BGM playing, so only the field is kept for later fades.
			if ((UnityEngine.Object)bgmPlayer != (UnityEngine.Object)null)
			{
				bgmPlayer.SetVolume(bgmVolume);
			}
		}
	}

	public float SeVolume
	{
		get
		{
			return (float)UserSession.GetPreferences().Quota * PreferenceStore.Tolerance;
		}
		set
		{
			seVolume = value;
			// Only players still in sePlayers are updated; a player that StopSEGroup moved into
			// fadingSePlayers is not.
			foreach (KeyValuePair<uint, MusicPlayer> pair in sePlayers)
			{
				pair.Value.SetVolume(seVolume);
			}
		}
	}

	public float VoiceVolume
	{
		get
		{
			return (float)UserSession.GetPreferences().Timeout * PreferenceStore.Tolerance;
		}
		set
		{
			voiceVolume = value;
			foreach (KeyValuePair<uint, MusicPlayer> pair in voicePlayers)
			{
				pair.Value.SetVolume(voiceVolume);
			}
		}
	}

	public BindStatus CurrentBindStatus
	{
		get
		{
			return bindStatus;
		}
	}

	public void ResumeVoice(uint id)
	{
		if (voicePlayers.ContainsKey(id))
		{
			voicePlayers[id].Resume();
		}
	}

	public void PauseAllVoice()
	{
		foreach (MusicPlayer value in voicePlayers.Values)
		{
			value.Pause();
		}
	}

	/// <summary>
	/// Only arms the fade: Update lowers the BGM linearly from bgmVolume to 0 and leaves the player
	/// alive at silence. With duration 2 and bgmVolume 0.8, one second in gives 0.4.
	/// </summary>
	public void FadeOutVolumeBGM(float duration)
	{
		fadeDuration = duration;
		fadeTime = 0f;
		isBgmFadingOut = true;
		isBgmFadingIn = false;
	}

	/// <summary>
	/// ResetState must run before any play call, because it creates the player dictionaries.
	/// </summary>
	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		ResetState();
	}

	public void StopVoiceDirect(uint id)
	{
		if (voicePlayers.ContainsKey(id))
		{
			voicePlayers[id].Stop();
			DestroyPlayer(voicePlayers[id]);
			voicePlayers.Remove(id);
		}
	}

	/// <summary>
	/// Unity's overloaded comparison treats a destroyed player as null, so a second call does
	/// nothing; DestroyImmediate removes the whole game object made by CreatePlayer at once.
	/// </summary>
	private void DestroyPlayer(MusicPlayer player)
	{
		if ((UnityEngine.Object)null != (UnityEngine.Object)player)
		{
			player.Stop();
			UnityEngine.Object.DestroyImmediate(player.gameObject);
		}
	}

	/// <summary>
	/// Drives a cross-fade by hand, and both BGM players must exist: rate 0.3 sets the incoming
	/// player to 0.3 and the outgoing one to 0.7, and any rate of 1 or more ends the cross-fade at
	/// bgmVolume.
	/// </summary>
	public void SetCrossVolume(float rate)
	{
		if (rate >= 1f)
		{
			FinishCrossFade();
			return;
		}
		bgmPlayer.SetVolume(rate);
		prevBgmPlayer.SetVolume(1f - rate);
	}

	/// <summary>
	/// Allows at most 10 entries per cue in the dictionary and returns 0 when refused; otherwise it
	/// returns a new id for the resume and stop calls.
	/// </summary>
	public uint PlayVoice(string cueName, SoundManager.VoiceCallback callback, bool loop = false)
	{
		int num = 0;
		foreach (MusicPlayer value2 in voicePlayers.Values)
		{
			if (value2.Path == cueName)
			{
				num++;
			}
		}
		if (num >= 10)
		{
			return 0u;
		}
		voiceIdCounter++;
		uint id = voiceIdCounter;
		MusicPlayer musicPlayer = CreatePlayer(cueName);
		musicPlayer.Initialize(this, cueName, cueSheetName, VoiceVolume);
		musicPlayer.Play(loop, callback);
		voicePlayers.Add(id, musicPlayer);
		return id;
	}

	/// <summary>
	/// Sets the incoming player to full bgmVolume and disposes of the outgoing one; both must be
	/// non-null.
	/// </summary>
	private void FinishCrossFade()
	{
		bgmPlayer.SetVolume(bgmVolume);
		prevBgmPlayer.SetVolume(0f);
		prevBgmPlayer.Stop();
		DestroyPlayer(prevBgmPlayer);
		prevBgmPlayer = null;
		isCrossFading = false;
	}

	/// <summary>
	/// With a CPK path it binds the archive and waits across frames; on error binder becomes null,
	/// so the ACF and cue sheet are registered without a binder. Without a CPK it registers at once
	/// with binder null.
	/// </summary>
	private IEnumerator BindRoutine(Action onComplete)
	{
		if (!string.IsNullOrEmpty(cpkPath))
		{
			binder = new CriFsBinder();
			CriFsBindRequest bindRequest = CriFsUtility.BindCpk(binder, cpkPath);
			yield return bindRequest.WaitForDone(this);
			if (bindRequest.error == null)
			{
				bindId = bindRequest.bindId;
			}
			else
			{
				bindId = 0u;
				binder = null;
			}
			bindStatus = BindStatus.End;
		}
		CriAtomEx.RegisterAcf(binder, acfPath);
		CriAtom.AddCueSheet(cueSheetName, acbPath, awbPath, binder);
		// Cached for MusicTime; null until the coroutine reaches here, so callers should wait for
		// onComplete.
		acb = CriAtom.GetAcb(cueSheetName);
		if (onComplete != null)
		{
			onComplete();
		}
	}

	public void PauseAllSE()
	{
		foreach (MusicPlayer value in sePlayers.Values)
		{
			value.Pause();
		}
	}

	public void ResumeSE(uint id)
	{
		if (sePlayers.ContainsKey(id))
		{
			sePlayers[id].Resume();
		}
	}

	/// <summary>
	/// Players go first, then the CPK binding, only when a bind finished, then the cue sheet and
	/// ACF when a name was installed. ResetState runs last so Install can run again; OnDestroy also
	/// calls this.
	/// </summary>
	public void Uninstall()
	{
		foreach (KeyValuePair<uint, MusicPlayer> pair in sePlayers)
		{
			DestroyPlayer(pair.Value);
		}
		foreach (KeyValuePair<uint, MusicPlayer> pair2 in voicePlayers)
		{
			DestroyPlayer(pair2.Value);
		}
		DestroyPlayer(bgmPlayer);
		DestroyPlayer(prevBgmPlayer);
		if (bindStatus == BindStatus.End)
		{
			CriFsBinder.Unbind(bindId);
			if (binder != null)
			{
				binder.Dispose();
			}
		}
		if (!string.IsNullOrEmpty(cueSheetName))
		{
			CriAtom.RemoveCueSheet(cueSheetName);
			CriAtomEx.UnregisterAcf();
		}
		ResetState();
	}

	/// <summary>
	/// Matches cue names made of se_ and the number padded to four digits, so 7 gives se_0007. The
	/// keys are copied first because entries are removed inside the loop.
	/// </summary>
	public void StopSEGroup(uint number, bool isFade = false)
	{
		List<uint> list = new List<uint>(sePlayers.Keys);
		foreach (uint item in list)
		{
			MusicPlayer musicPlayer = sePlayers[item];
			if (musicPlayer.Path.Equals("se_" + number.ToString("0000")))
			{
				// StopFadingSe ends any running SE fade before this player becomes the only one
				// fading, over 2 seconds.
				if (isFade)
				{
					StopFadingSe();
					fadingSePlayers.Clear();
					fadingSePlayers.Add(musicPlayer);
					seFadeDuration = 2f;
					isSeFadingOut = true;
				}
				else
				{
					musicPlayer.Stop();
					DestroyPlayer(musicPlayer);
				}
				// Removed either way, so from here on StopFadingSe, not LateUpdate, destroys a
				// fading player.
				sePlayers.Remove(item);
			}
		}
	}

	public void ResumeAllSE()
	{
		foreach (MusicPlayer value in sePlayers.Values)
		{
			value.Resume();
		}
	}

	/// <summary>
	/// Returns the cue length stored in the ACB cue info, or 0 when the cue is not found.
	/// </summary>
	public long MusicTime(string cueName)
	{
		CriAtomEx.CueInfo cueInfo = default(CriAtomEx.CueInfo);
		if (acb.GetCueInfo(cueName, out cueInfo))
		{
			return cueInfo.length;
		}
		return 0L;
	}

	private void FinishStopFade()
	{
		if ((UnityEngine.Object)null != (UnityEngine.Object)bgmPlayer)
		{
			bgmPlayer.SetVolume(0f);
			bgmPlayer.Stop();
			DestroyPlayer(bgmPlayer);
		}
		isStopFading = false;
		bgmPlayer = null;
	}

	public void PauseSE(uint id)
	{
		if (sePlayers.ContainsKey(id))
		{
			sePlayers[id].Pause();
		}
	}

	/// <summary>
	/// With no BGM player it creates one at the preference volume and loops it. Without isFade it
	/// switches the current player to the new cue at once and drops any cross-fade. With isFade the
	/// players swap and the new cue loads for Update to fade.
	/// </summary>
	public void PlayBGM(string cueName, bool isFade = false, bool isCrossFade = true, float fadeTime = 3f, float fadeInDelay = 0f, bool forceRestart = false)
	{
		isBgmFadingOut = false;
		isBgmFadingIn = false;
		if ((UnityEngine.Object)bgmPlayer == (UnityEngine.Object)null)
		{
			bgmPlayer = CreatePlayer(cueName);
			bgmPlayer.Initialize(this, cueName, cueSheetName, BgmVolume);
			bgmPlayer.SetPriority(100);
			bgmPlayer.Play(true);
		}
		else
		{
			// A new BGM request cancels any stop fade in progress.
			isStopFading = false;
			if (!isFade)
			{
				if (!bgmPlayer.Path.Equals(cueName))
				{
					if ((UnityEngine.Object)null != (UnityEngine.Object)prevBgmPlayer)
					{
						prevBgmPlayer.Stop();
					}
					bgmPlayer.SetVolume(BgmVolume);
					isCrossFading = false;
					bgmPlayer.Change(cueName, true);
				}
				else
				{
					bgmPlayer.SetVolume(BgmVolume);
				}
			}
			else
			{
				// The same cue without forceRestart only restores the volume and keeps the track
				// playing.
				if (bgmPlayer.Path.Equals(cueName) && !forceRestart)
				{
					bgmPlayer.SetVolume(BgmVolume);
					return;
				}
				// With isCrossFade false the swap still happens but Update runs no cross-fade, so
				// the caller sets the new player's volume, for example with FadeInVolumeBGM.
				isCrossFading = isCrossFade;
				fadeDuration = fadeTime;
				this.fadeTime = 0f;
				this.fadeInDelay = fadeInDelay;
				// The playing player becomes the outgoing one, and the former outgoing player, if
				// there is one, is reused for the new cue.
				MusicPlayer previous = bgmPlayer;
				bgmPlayer = prevBgmPlayer;
				prevBgmPlayer = previous;
				if ((UnityEngine.Object)bgmPlayer == (UnityEngine.Object)null)
				{
					bgmPlayer = CreatePlayer(cueName);
					bgmPlayer.Initialize(this, cueName, cueSheetName, 0f);
					bgmPlayer.SetPriority(100);
					bgmPlayer.Play(true);
				}
				else
				{
					bgmPlayer.Change(cueName, true);
				}
			}
		}
	}

	public void StopAllVoice()
	{
		foreach (MusicPlayer value in voicePlayers.Values)
		{
			value.Stop();
			DestroyPlayer(value);
		}
		// Replaced rather than emptied inside the loop, since the dictionary cannot change while
		// it is enumerated.
		voicePlayers = new Dictionary<uint, MusicPlayer>();
	}

	public void PitchSEDirect(uint id, float pitch)
	{
		if (sePlayers.ContainsKey(id))
		{
			sePlayers[id].Pitch(pitch);
		}
	}

	public void ResumeAllVoice()
	{
		foreach (MusicPlayer value in voicePlayers.Values)
		{
			value.Resume();
		}
	}

	/// <summary>
	/// Stops and destroys the players in the list that are still alive, but leaves the list as it
	/// is; callers clear or replace it.
	/// </summary>
	private void StopFadingSe()
	{
		seFadeTime = 0f;
		for (int i = 0; i < fadingSePlayers.Count; i++)
		{
			if ((UnityEngine.Object)null != (UnityEngine.Object)fadingSePlayers[i])
			{
				fadingSePlayers[i].Stop();
				DestroyPlayer(fadingSePlayers[i]);
			}
		}
		isSeFadingOut = false;
	}

	/// <summary>
	/// Uses the same key copy and name matching as StopSEGroup, with no fade option.
	/// </summary>
	public void StopVoiceGroup(uint number)
	{
		List<uint> list = new List<uint>(voicePlayers.Keys);
		foreach (uint item in list)
		{
			MusicPlayer musicPlayer = voicePlayers[item];
			if (musicPlayer.Path.Equals("se_" + number.ToString("0000")))
			{
				musicPlayer.Stop();
				DestroyPlayer(musicPlayer);
				voicePlayers.Remove(item);
			}
		}
	}

	public void StopSEDirect(uint id)
	{
		if (sePlayers.ContainsKey(id))
		{
			sePlayers[id].Stop();
			DestroyPlayer(sePlayers[id]);
			sePlayers.Remove(id);
		}
	}

	/// <summary>
	/// Stores the paths and bind status, then starts BindRoutine; playback should wait for
	/// onComplete. Empty acb or awb names keep their previous paths, which are empty after
	/// ResetState.
	/// </summary>
	public void Install(string cueSheetName, string directory, string acfFile, string acbFile, string awbFile, string cpkFile = null, Action onComplete = null)
	{
		this.cueSheetName = cueSheetName;
		// With a CPK, the acf, acb and awb files are read through its binder by their names in it.
		if (string.IsNullOrEmpty(cpkFile))
		{
			if (!string.IsNullOrEmpty(acbFile))
			{
				acbPath = Path.Combine(directory, acbFile);
			}
			if (!string.IsNullOrEmpty(awbFile))
			{
				awbPath = Path.Combine(directory, awbFile);
			}
			acfPath = Path.Combine(directory, acfFile);
			bindStatus = BindStatus.None;
		}
		else
		{
			cpkPath = Path.Combine(directory, cpkFile);
			acfPath = acfFile;
			acbPath = acbFile;
			awbPath = awbFile;
			bindStatus = BindStatus.Set;
		}
		StartCoroutine(BindRoutine(onComplete));
	}

	/// <summary>
	/// Ramps from 0 up to bgmVolume, so from the next frame the volume starts near zero whatever
	/// its level was.
	/// </summary>
	public void FadeInVolumeBGM(float duration)
	{
		fadeDuration = duration;
		fadeTime = 0f;
		isBgmFadingOut = false;
		isBgmFadingIn = true;
	}

	/// <summary>
	/// Volumes are read again from the preferences through the getters, so a value set earlier
	/// through a setter is dropped.
	/// </summary>
	private void ResetState()
	{
		cueSheetName = string.Empty;
		acfPath = string.Empty;
		acbPath = string.Empty;
		awbPath = string.Empty;
		cpkPath = string.Empty;
		sePlayers = new Dictionary<uint, MusicPlayer>();
		seIdCounter = 0u;
		voicePlayers = new Dictionary<uint, MusicPlayer>();
		voiceIdCounter = 0u;
		bgmPlayer = null;
		prevBgmPlayer = null;
		isCrossFading = false;
		isStopFading = false;
		isBgmFadingIn = false;
		isBgmFadingOut = false;
		bindStatus = BindStatus.None;
		binder = null;
		bindId = 0u;
		bgmVolume = BgmVolume;
		seVolume = SeVolume;
		voiceVolume = VoiceVolume;
	}

	public uint PlaySE(string cueName, bool loop = false)
	{
		return PlaySE(cueName, null, loop);
	}

	/// <summary>
	/// With a fade, Update lowers the volume over stopFadeDuration and then FinishStopFade destroys
	/// the player; without one, it is destroyed at once. With no BGM player nothing happens.
	/// </summary>
	public void StopBGM(bool isFade)
	{
		isBgmFadingOut = false;
		isBgmFadingIn = false;
		if ((UnityEngine.Object)null != (UnityEngine.Object)bgmPlayer)
		{
			if (isFade)
			{
				isStopFading = true;
				fadeDuration = stopFadeDuration;
				fadeTime = 0f;
			}
			else
			{
				isStopFading = false;
				bgmPlayer.Stop();
				DestroyPlayer(bgmPlayer);
				bgmPlayer = null;
			}
		}
	}

	/// <summary>
	/// Has the same cap of 10 per cue as PlayVoice. SE players get priority 0, BGM players 100.
	/// </summary>
	public uint PlaySE(string cueName, SoundManager.VoiceCallback callback, bool loop = false)
	{
		int num = 0;
		foreach (MusicPlayer value2 in sePlayers.Values)
		{
			if (value2.Path == cueName)
			{
				num++;
			}
		}
		if (num >= 10)
		{
			return 0u;
		}
		seIdCounter++;
		uint id = seIdCounter;
		MusicPlayer musicPlayer = CreatePlayer(cueName);
		musicPlayer.Initialize(this, cueName, cueSheetName, SeVolume);
		musicPlayer.SetPriority(0);
		musicPlayer.Play(loop, callback);
		sePlayers.Add(id, musicPlayer);
		return id;
	}

	private void OnDestroy()
	{
		Uninstall();
	}

	private MusicPlayer CreatePlayer(string cueName)
	{
		// Each player gets its own new game object named after the cue, which DestroyPlayer later
		// removes whole.
		return new GameObject(cueName).AddComponent<MusicPlayer>();
	}

	public void PauseBGM()
	{
		if ((UnityEngine.Object)null != (UnityEngine.Object)bgmPlayer)
		{
			bgmPlayer.Pause();
		}
	}

	/// <summary>
	/// Reclaims players that reached PlayEnd after this frame's Update; looping players are kept
	/// even at PlayEnd.
	/// </summary>
	private void LateUpdate()
	{
		removeIds.Clear();
		foreach (KeyValuePair<uint, MusicPlayer> pair in sePlayers)
		{
			CriAtomSource.Status status = pair.Value.PlaybackState;
			if (status != CriAtomSource.Status.PlayEnd)
			{
				continue;
			}
			if (!pair.Value.Looping)
			{
				DestroyPlayer(pair.Value);
				removeIds.Add(pair.Key);
			}
		}
		for (int i = 0; i < removeIds.Count; i++)
		{
			sePlayers.Remove(removeIds[i]);
		}
		removeIds.Clear();
		foreach (KeyValuePair<uint, MusicPlayer> pair2 in voicePlayers)
		{
			CriAtomSource.Status status2 = pair2.Value.PlaybackState;
			if (status2 != CriAtomSource.Status.PlayEnd)
			{
				continue;
			}
			if (!pair2.Value.Looping)
			{
				DestroyPlayer(pair2.Value);
				removeIds.Add(pair2.Key);
			}
		}
		for (int j = 0; j < removeIds.Count; j++)
		{
			voicePlayers.Remove(removeIds[j]);
		}
	}

	private void Update()
	{
		// The outgoing volume falls over fadeDuration minus fadeInDelay seconds; the incoming one
		// waits fadeInDelay and then rises over the same span. With duration 3, delay 1 and
		// bgmVolume 1, at 2 s the outgoing is 0 and the incoming (2-1)/2 = 0.5.
		if (isCrossFading && (UnityEngine.Object)bgmPlayer != (UnityEngine.Object)null && (UnityEngine.Object)prevBgmPlayer != (UnityEngine.Object)null)
		{
			fadeTime += Time.deltaTime;
			if (fadeTime >= fadeDuration)
			{
				FinishCrossFade();
				return;
			}
			float num = fadeDuration - fadeInDelay;
			float num2 = (fadeTime < num) ? (fadeTime / num) : 1f;
			float num3 = (1f - num2) * bgmVolume;
			prevBgmPlayer.SetVolume(num3);
			float num4 = (fadeTime < fadeInDelay) ? 0f : ((fadeTime - fadeInDelay) / num);
			float volume = ((num4 > 1f) ? bgmVolume : (num4 * bgmVolume));
			bgmPlayer.SetVolume(volume);
		}
		else if (isStopFading && (UnityEngine.Object)bgmPlayer != (UnityEngine.Object)null)
		{
			fadeTime += Time.deltaTime;
			if (fadeTime >= fadeDuration)
			{
				FinishStopFade();
				return;
			}
			// Linear: at 1.5 s of a 3 s stop fade with bgmVolume 0.6, the volume is 0.6 - 0.3 =
			// 0.3.
			float num5 = fadeTime / fadeDuration;
			float num6 = num5 * bgmVolume;
			bgmPlayer.SetVolume(bgmVolume - num6);
		}
		if (isBgmFadingOut && (UnityEngine.Object)bgmPlayer != (UnityEngine.Object)null)
		{
			fadeTime += Time.deltaTime;
			if (fadeTime >= fadeDuration)
			{
				// Unlike the stop fade, the end of this fade leaves the player alive at volume 0.
				bgmPlayer.SetVolume(0f);
				isBgmFadingOut = false;
				return;
			}
			float num7 = fadeTime / fadeDuration;
			float num8 = num7 * bgmVolume;
			bgmPlayer.SetVolume(bgmVolume - num8);
		}
		else if (isBgmFadingIn && (UnityEngine.Object)bgmPlayer != (UnityEngine.Object)null)
		{
			fadeTime += Time.deltaTime;
			if (fadeTime >= fadeDuration)
			{
				bgmPlayer.SetVolume(bgmVolume);
				isBgmFadingIn = false;
			}
			else
			{
				float num9 = fadeTime / fadeDuration;
				float volume2 = num9 * bgmVolume;
				bgmPlayer.SetVolume(volume2);
			}
		}
		// The SE fade keeps its own timer and scales against seVolume, so every fading player
		// follows one curve.
		if (!isSeFadingOut || fadingSePlayers == null || fadingSePlayers.Count <= 0)
		{
			return;
		}
		seFadeTime += Time.deltaTime;
		for (int num10 = 0; num10 < fadingSePlayers.Count; num10++)
		{
			// Once the duration is reached, all fading players are stopped and destroyed together.
			if (seFadeTime >= seFadeDuration)
			{
				StopFadingSe();
				break;
			}
			float num11 = seFadeTime / seFadeDuration;
			float num12 = num11 * seVolume;
			fadingSePlayers[num10].SetVolume(seVolume - num12);
		}
	}

	public void ResumeBGM()
	{
		if ((UnityEngine.Object)null != (UnityEngine.Object)bgmPlayer)
		{
			bgmPlayer.Resume();
		}
	}

	/// <summary>
	/// With a fade, looping is turned off so each player can end and be reclaimed by LateUpdate
	/// while it stays in sePlayers; StopFadingSe skips any player already destroyed.
	/// </summary>
	public void StopAllSE(bool isFade = false, float fadeTime = 3f)
	{
		if (isFade)
		{
			StopFadingSe();
			fadingSePlayers = new List<MusicPlayer>(sePlayers.Values);
			for (int i = 0; i < fadingSePlayers.Count; i++)
			{
				fadingSePlayers[i].Looping = false;
			}
			seFadeDuration = fadeTime;
			isSeFadingOut = true;
			return;
		}
		foreach (MusicPlayer value in sePlayers.Values)
		{
			value.Stop();
			DestroyPlayer(value);
		}
		sePlayers = new Dictionary<uint, MusicPlayer>();
	}

	/// <summary>
	/// True while an SE player of the cue is playing.
	/// </summary>
	public bool IsPlayingSE(string cueName)
	{
		foreach (MusicPlayer player in sePlayers.Values)
		{
			// Any state other than Stop counts, including paused players and those at PlayEnd.
			if (player.Path == cueName && player.PlaybackState != CriAtomSource.Status.Stop)
			{
				return true;
			}
		}
		return false;
	}
}
