/*
 * Exposes Unity's SystemInfo device, graphics, processor and memory queries as static properties.
 * Each one passes the engine value straight through, with no caching, conversion or fallback.
 * Every read therefore asks the engine again.
 */
using UnityEngine;

public static class SystemInfoAccess
{
    /// <summary>
    /// The device model and device name strings come back exactly as the engine reports them, with
    /// no trimming or defaults.
    /// </summary>
    public static string DeviceModel
    {
        get
        {
            return SystemInfo.deviceModel;
        }
    }
    public static string DeviceName
    {
        get
        {
            return SystemInfo.deviceName;
        }
    }
    /// <summary>
    /// Gives the engine's DeviceType enum value itself, so callers compare against Unity's own enum
    /// members.
    /// </summary>
    public static DeviceType DeviceType
    {
        get
        {
            return SystemInfo.deviceType;
        }
    }
    /// <summary>
    /// The graphics device and vendor identifiers are the engine's raw integers and are not mapped
    /// to names here.
    /// </summary>
    public static int GraphicsDeviceID
    {
        get
        {
            return SystemInfo.graphicsDeviceID;
        }
    }
    public static string GraphicsDeviceName
    {
        get
        {
            return SystemInfo.graphicsDeviceName;
        }
    }
    public static string GraphicsDeviceVendor
    {
        get
        {
            return SystemInfo.graphicsDeviceVendor;
        }
    }
    public static int GraphicsDeviceVendorID
    {
        get
        {
            return SystemInfo.graphicsDeviceVendorID;
        }
    }
    public static string GraphicsDeviceVersion
    {
        get
        {
            return SystemInfo.graphicsDeviceVersion;
        }
    }
    /// <summary>
    /// The memory sizes here and in SystemMemorySize keep Unity's unit of megabytes, with no
    /// conversion.
    /// </summary>
    public static int GraphicsMemorySize
    {
        get
        {
            return SystemInfo.graphicsMemorySize;
        }
    }
    public static int GraphicsShaderLevel
    {
        get
        {
            return SystemInfo.graphicsShaderLevel;
        }
    }
    /// <summary>
    /// Gives Unity's NPOTSupport enum, which tells how far textures whose sides are not powers of
    /// two are supported.
    /// </summary>
    public static NPOTSupport NpotSupport
    {
        get
        {
            return SystemInfo.npotSupport;
        }
    }
    public static string OperatingSystem
    {
        get
        {
            return SystemInfo.operatingSystem;
        }
    }
    /// <summary>
    /// The processor count is passed through exactly as the engine reports it, without adjustment.
    /// </summary>
    public static int ProcessorCount
    {
        get
        {
            return SystemInfo.processorCount;
        }
    }
    public static string ProcessorType
    {
        get
        {
            return SystemInfo.processorType;
        }
    }
    /// <summary>
    /// The render target count is passed through without any clamping.
    /// </summary>
    public static int SupportedRenderTargetCount
    {
        get
        {
            return SystemInfo.supportedRenderTargetCount;
        }
    }
    /// <summary>
    /// This and the flags below give the engine's capability answers unchanged. The pass-through
    /// adds no fallback value of its own.
    /// </summary>
    public static bool Supports3DTextures
    {
        get
        {
            return SystemInfo.supports3DTextures;
        }
    }
    public static bool SupportsAccelerometer
    {
        get
        {
            return SystemInfo.supportsAccelerometer;
        }
    }
    public static bool SupportsComputeShaders
    {
        get
        {
            return SystemInfo.supportsComputeShaders;
        }
    }
    public static bool SupportsGyroscope
    {
        get
        {
            return SystemInfo.supportsGyroscope;
        }
    }
    public static bool SupportsImageEffects
    {
        get
        {
            return SystemInfo.supportsImageEffects;
        }
    }
    public static bool SupportsInstancing
    {
        get
        {
            return SystemInfo.supportsInstancing;
        }
    }
    public static bool SupportsLocationService
    {
        get
        {
            return SystemInfo.supportsLocationService;
        }
    }
    public static bool SupportsRenderToCubemap
    {
        get
        {
            return SystemInfo.supportsRenderToCubemap;
        }
    }
    public static bool SupportsShadows
    {
        get
        {
            return SystemInfo.supportsShadows;
        }
    }
    public static bool SupportsVibration
    {
        get
        {
            return SystemInfo.supportsVibration;
        }
    }
    /// <summary>
    /// Passed through in Unity's megabyte unit, with no conversion to other units.
    /// </summary>
    public static int SystemMemorySize
    {
        get
        {
            return SystemInfo.systemMemorySize;
        }
    }
}
