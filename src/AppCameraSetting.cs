/*
 * Fits the camera's viewport to a fixed target aspect ratio once, when the component starts. It
 * shrinks the viewport height (bars top and bottom) when the window is narrower than the target,
 * or its width (bars left and right) when the window is wider. Every numbered getter, the
 * ViewCamera property and ApplyLetterbox share one lazily filled Camera reference.
 */
using UnityEngine;

/// <summary>
/// With this attribute, Start and so the viewport change also run while in the editor, not only in
/// play mode.
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class AppCameraSetting : MonoBehaviour {
    /// <summary>
    /// Filled on first access by whichever accessor runs first; later calls reuse it instead of
    /// calling GetComponent again.
    /// </summary>
    private Camera cachedCamera;
    /// <summary>
    /// Each numbered getter does the same lazy lookup and returns the same cached Camera that
    /// ViewCamera returns.
    /// </summary>
    public Camera GetCachedCamera01() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }
    public Camera GetCachedCamera02() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }

    /// <summary>
    /// ApplyLetterbox assigns the viewport rect through this property.
    /// </summary>
    public Camera ViewCamera {
        get {if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
        }
    }

    /// <summary>
    /// Runs once, so the rect matches the window size at that moment and is not recomputed later.
    /// </summary>
    void Start() {
        ApplyLetterbox();
    }
    public Camera GetCachedCamera03() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }
    public Camera GetCachedCamera04() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }

    public Camera GetCachedCamera05() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }
    public Camera GetCachedCamera06() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }
    public Camera GetCachedCamera07() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }

    public Camera GetCachedCamera08() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }

    public Camera GetCachedCamera09() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }

    void ApplyLetterbox()
    {
        if (cachedCamera == null) cachedCamera = GetComponent<Camera>();
        // Target width divided by height; a window with this ratio gets the full viewport.
        float targetAspect = (1.7786666f);
        // Multiplying by 1f makes the division floating point; plain int division would truncate
        // the ratio.
        float windowAspect = (Screen.width) * (1f) / (Screen.height);
        float scaleHeight = windowAspect / targetAspect;
        // Below 1 means the window is relatively taller than the target. Example: a 1.333 window
        // gives 1.333 / 1.7787 ≈ 0.75.
        if (1f > scaleHeight)
        {
            // Full width, centred vertically: for 0.75 the rect starts at y = 0.125 with height
            // 0.75.
            ViewCamera.rect = new Rect((0f), (1f - scaleHeight) / 2f, 1f, scaleHeight);
        }
        else
        {
            // Inverting gives the width fraction to keep. Example: a 2.0 window gives 1.1244,
            // inverted ≈ 0.8893.
            scaleHeight = (1f) / scaleHeight;
            // Full height, centred horizontally: x ≈ 0.0553, width ≈ 0.8893. An exact match gives
            // the full rect (0, 0, 1, 1).
            ViewCamera.rect = new Rect((1f - scaleHeight) / 2f, (0f), scaleHeight, 1f);
        }
    }

    public Camera GetCachedCamera10() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }

    public Camera GetCachedCamera11() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }
    public Camera GetCachedCamera12() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }

    public Camera GetCachedCamera13() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }
    public Camera GetCachedCamera14() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }

    public Camera GetCachedCamera15() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }

    public Camera GetCachedCamera16() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }
    public Camera GetCachedCamera17() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }
    public Camera GetCachedCamera18() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }
    public Camera GetCachedCamera19() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }

    public Camera GetCachedCamera20() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }
    /// <summary>
    /// Same shared cached lookup as the other numbered getters.
    /// </summary>
    public Camera GetCachedCamera21() {
        if (cachedCamera == null) cachedCamera = GetComponent < Camera>();
        return cachedCamera;
    }
}
