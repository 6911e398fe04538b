/*
 * Shows an on-screen debug overlay of frame rate, memory, profiler and garbage collection figures,
 * each group gated by a DebugManager flag. Update refreshes the frame-rate value. OnGUI samples
 * memory on every call, even when nothing is drawn, so the peak and allocation figures keep
 * tracking while the overlay is hidden. It then rebuilds and draws the text only when the global
 * display flag is on and the application is playing.
 */
using UnityEngine;
using UnityEngine.Profiling;

public class DebugProfileStats : MonoBehaviour
{
    private const int KiloByte = 1024;
    private const int MegaByte = 1048576;

    /// <summary>
    /// Counts the lines appended in DrawStats and sets the height of the background box.
    /// </summary>
    private int lineCount;                     // 表示行数
    private long usedMemory;
    private long maxUsedMemory;
    private float lastCollectTime;
    private float lastCollectCount;
    private float collectFrequency;
    private float lastCollectDelta;
    private float fps;
    private float fpsTimer;
    private long allocationRate;
    private long lastAllocMemory;
    /// <summary>
    /// Starts far in the past so the first OnGUI call takes an allocation sample at once.
    /// </summary>
    private float lastAllocCheckTime = -9999f;

    private void Start()
    {
        // Skips Unity's layout pass, which is possible because DrawStats uses only GUI.Box and
        // GUI.Label, not GUILayout.
        base.useGUILayout = false;
        fpsTimer = 0f;
        // Forces an initial reading so the overlay doesn't show zero for the first half second.
        UpdateFps(true);
    }

    private void Update()
    {
        UpdateFps(false);
    }

    private void OnGUI()
    {
        UpdateMemoryStats();
        if (ShouldDraw())
        {
            DrawStats();
        }
    }

    // FPSは0.5秒ごとに更新
    private void UpdateFps(bool force = false)
    {
        // The timer counts down by each delta. Only the delta at the moment it expires is
        // inverted, so the shown value is a sampled frame rate, not an average.
        fpsTimer -= GameClock.DeltaTime;
        if (force || fpsTimer <= 0f)
        {
            fps = 1f / GameClock.DeltaTime;
            fpsTimer = 0.5f;
        }
    }

    private void UpdateMemoryStats()
    {
        int collectCount = System.GC.CollectionCount(0);
        // A change in the generation-0 collection count means a collection happened since the last
        // call. The time since the previous detection becomes the collection interval.
        if (lastCollectCount != collectCount)
        {
            lastCollectCount = collectCount;
            collectFrequency = GameClock.Seconds2 - lastCollectTime;
            lastCollectTime = GameClock.Seconds2;
            lastCollectDelta = GameClock.DeltaTime;
        }
        // Passing false reads the managed heap size without forcing a collection.
        usedMemory = System.GC.GetTotalMemory(false);
        if (usedMemory > maxUsedMemory)
        {
            maxUsedMemory = usedMemory;
        }
        // Samples roughly every 0.3 s. For example, if used memory grew from 10 MB to 12 MB, the
        // rate becomes 2 MB per window. When a collection shrinks the heap, the difference is
        // negative and the previous rate is kept.
        if (GameClock.Seconds2 - lastAllocCheckTime > 0.3f)
        {
            long allocated = usedMemory - lastAllocMemory;
            lastAllocMemory = usedMemory;
            lastAllocCheckTime = GameClock.Seconds2;
            if (allocated >= 0L)
            {
                allocationRate = allocated;
            }
        }
    }

    private bool ShouldDraw()
    {
        return DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispAll) && ApplicationHelper.IsPlaying;
    }

    private void DrawStats()
    {
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        lineCount = 0;
        if (DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispFps))
        {
            text.Append("FPS:" + fps.ToString("0.0")).AppendLine();
            lineCount++;
        }
        if (DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispMemory))
        {
            text.Append("Used Mem:" + (usedMemory / (float)MegaByte).ToString("0.00") + " MB").AppendLine();
            lineCount++;
            text.Append("Max Used Mem:" + (maxUsedMemory / (float)MegaByte).ToString("0.00") + " MB").AppendLine();
            lineCount++;
            text.Append("Used Prog Heap:" + ((float)Profiler.usedHeapSize / MegaByte).ToString("0.00") + " MB").AppendLine();
            lineCount++;
            text.Append("Mono Used:" + ((float)Profiler.GetMonoUsedSize() / MegaByte).ToString("0.00") + " MB").AppendLine();
            lineCount++;
            text.Append("Mono Heap:" + ((float)Profiler.GetMonoHeapSize() / MegaByte).ToString("0.00") + " MB").AppendLine();
            lineCount++;
            text.Append("Total Alloc Mem:" + ((float)Profiler.GetTotalAllocatedMemory() / MegaByte).ToString("0.00") + " MB").AppendLine();
            lineCount++;
            text.Append("System Memory:" + SystemInfo.systemMemorySize.ToString() + " MB").AppendLine();
            lineCount++;
        }
        if (DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispSubMemory))
        {
            text.Append("Total Reserved Mem:" + ((float)Profiler.GetTotalReservedMemory() / MegaByte).ToString("0.00") + " MB").AppendLine();
            lineCount++;
            text.Append("Total Unused Res-Mem:" + ((float)Profiler.GetTotalUnusedReservedMemory() / MegaByte).ToString("0.00") + " MB").AppendLine();
            lineCount++;
            text.Append("Graphic Memory:" + SystemInfo.graphicsMemorySize.ToString() + " MB").AppendLine();
            lineCount++;
        }
        if (DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispGC))
        {
            text.Append("Allocation rate:" + (allocationRate / (float)MegaByte).ToString("0.00") + " MB").AppendLine();
            lineCount++;
            text.Append("Collection frequency:" + collectFrequency.ToString("0.00") + " s").AppendLine();
            lineCount++;
            text.Append("Last collect delta:" + lastCollectDelta.ToString("0.000") + " s (" + (1f / lastCollectDelta).ToString("0.0") + " fps)").AppendLine();
            lineCount++;
        }
        if (DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispBuildTime))
        {
            lineCount++;
        }

        // 960px基準でフォントサイズを調整
        float scale = Screen.height / 960f;
        GUIStyle style = new GUIStyle("label");
        style.fontSize = (int)(32f * scale);
        style.alignment = TextAnchor.UpperLeft;
        style.normal.textColor = Color.yellow;
        GUI.Box(new Rect(0f, 0f, (float)Screen.width, (float)(int)((style.fontSize + 2.5f) * lineCount)), string.Empty);
        // The label starts one font height down rather than at the top of the box.
        GUI.Label(new Rect(5f, (float)style.fontSize, (float)Screen.width, (float)Screen.height), text.ToString(), style);
    }
}
