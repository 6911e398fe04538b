// Stand-in for the CRI movie library (CriMana): no picture is decoded. A movie set on the player plays
// for one second of real time and then ends (or starts again when looping); pausing holds it.
using System;
using UnityEngine;

namespace CriMana
{
    public class Player
    {
        public enum Status { Stop, Dechead, WaitPrep, Prep, Ready, Playing, PlayEnd, Error }
        public enum SetMode { New, Append, AppendRepeatedly }

        /// <summary>How long every stand-in movie plays.</summary>
        public static readonly TimeSpan MovieLength = TimeSpan.FromSeconds(1);

        public Status status { get; private set; }
        public string moviePath { get; private set; }
        public float volume { get; private set; } = 1f;

        bool loop;
        bool paused;
        TimeSpan played;
        DateTime lastTick;

        public bool SetFile(CriFsBinder binder, string moviePath, SetMode setMode = SetMode.New)
        {
            this.moviePath = moviePath;
            status = Status.Stop;
            return !string.IsNullOrEmpty(moviePath);
        }

        public void SetVolume(float volume) { this.volume = volume; }

        public void Loop(bool sw) { loop = sw; }

        public bool IsPaused() { return paused; }

        public void Pause(bool sw) { paused = sw; Update(); }

        internal void Start()
        {
            if (string.IsNullOrEmpty(moviePath)) { status = Status.Error; return; }
            played = TimeSpan.Zero;
            lastTick = DateTime.UtcNow;
            paused = false;
            status = Status.Playing;
        }

        internal void Stop() { status = Status.Stop; }

        internal void Update()
        {
            DateTime now = DateTime.UtcNow;
            if (status == Status.Playing && !paused)
            {
                played += now - lastTick;
                if (played >= MovieLength)
                {
                    if (loop) played = TimeSpan.Zero; else status = Status.PlayEnd;
                }
            }
            lastTick = now;
        }
    }
}

/// <summary>The component that shows a movie on a material.</summary>
public class CriManaMovieMaterial : MonoBehaviour
{
    public bool loop;
    public Material material;
    public CriMana.Player player { get; } = new CriMana.Player();

    public void Play() { player.Start(); }

    public void Stop() { player.Stop(); }

    public void Pause(bool sw) { player.Pause(sw); }

    void Update() { player.Update(); }
}
