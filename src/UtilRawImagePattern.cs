/*
 * Tiles a texture across a RawImage by setting its UV rect size to the element's size divided by
 * the tile size, so the texture repeats instead of stretching. PatternUpdate does the work,
 * OnValidate reruns it whenever values change in the Inspector, and every other public method is
 * an alias that just calls it.
 */
using UnityEngine;

public class UtilRawImagePattern : MonoBehaviour
{
	
    /// <summary>
    /// Size of one tile in the same units as the RectTransform rect; both components must be
    /// nonzero for the division to give a finite UV size.
    /// </summary>
    public Vector2 m_TextureSize;

    void OnValidate()
    {
        PatternUpdate();
    }

    public void PatternUpdate()
    {
        // Needs a RectTransform and a RawImage on the same GameObject, because both are read
        // directly.
        var rectTransform = GetComponent<RectTransform>();
        Rect rectPos = rectTransform.rect;

        var rawImage = GetComponent<UnityEngine.UI.RawImage>();
        // Only width and height change, so the UV x and y offset keep their current values. For
        // example, a 300 by 100 rect with a 50 by 50 tile gives a UV size of 6 by 2: six repeats
        // across and two down when the texture wraps with Repeat.
        var rect = rawImage.uvRect;
        rect.width = rectPos.width / m_TextureSize.x;
        rect.height = rectPos.height / m_TextureSize.y;
        
        // uvRect is a struct copy, so the change only shows once it is assigned back.
        rawImage.uvRect = rect;
    }

    /// <summary>
    /// Same as PatternUpdate, as is every method below it.
    /// </summary>
    public void HandleUvRebuild()
    {
        PatternUpdate();
    }

    public void OnLayoutUvRebuild()
    {
        PatternUpdate();
    }

    public void RequestUvRefresh()
    {
        PatternUpdate();
    }

    public void ForwardUvConform()
    {
        PatternUpdate();
    }

    public void RequestUvTiling()
    {
        PatternUpdate();
    }

    public void RequestTextureSizeUv()
    {
        PatternUpdate();
    }

    public void ForwardRectToUv()
    {
        PatternUpdate();
    }

    public void RequestUvStretch()
    {
        PatternUpdate();
    }

    public void RequestUvRescale()
    {
        PatternUpdate();
    }

    public void RequestRectToUv()
    {
        PatternUpdate();
    }

    public void RequestUvBoundsSync()
    {
        PatternUpdate();
    }

    public void RequestUvComputeRefresh()
    {
        PatternUpdate();
    }

    public void RequestUvMatchRect()
    {
        PatternUpdate();
    }

    public void RequestUvStretchRefresh()
    {
        PatternUpdate();
    }

    public void RequestUvRefreshNow()
    {
        PatternUpdate();
    }

    public void RequestRecalcUv()
    {
        PatternUpdate();
    }

    public void RequestUvFromRawImage()
    {
        PatternUpdate();
    }

    public void QueueUvAspectApply()
    {
        PatternUpdate();
    }

    public void RequestStretchUvRect()
    {
        PatternUpdate();
    }

    public void RequestScaleByRect()
    {
        PatternUpdate();
    }

    public void RequestSyncUvBounds()
    {
        PatternUpdate();
    }

    public void RequestBoundsSyncNow()
    {
        PatternUpdate();
    }

    public void RequestRecalcNow()
    {
        PatternUpdate();
    }

    public void RequestRectToUvNow()
    {
        PatternUpdate();
    }

    public void ScheduleRectToUv()
    {
        PatternUpdate();
    }

    public void ScheduleRecalcUvNow()
    {
        PatternUpdate();
    }

    public void ScheduleComputeUv()
    {
        PatternUpdate();
    }

    public void ScheduleTextureUv()
    {
        PatternUpdate();
    }
}
