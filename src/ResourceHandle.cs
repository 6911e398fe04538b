/*
 * Represents a loaded resource by a 64-bit key and a name, and unloads it according to an asset
 * kind read from bit fields of that key. Subclasses supply the objects through GetAssetObject and
 * GetAssetObjectBySlot and the counts behind IsEmpty and IsSlotEmpty; the base returns null and
 * zero. Each public Release method first calls ResourceManager.Release and unloads only when that
 * call returns true. The static Extract helpers read fields out of a key and the PackKeyLayout
 * helpers build one.
 */
using System;
using System.Diagnostics;
using UnityEngine;

public class ResourceHandle
{
  /// <summary>
  /// These offsets equal the shifts that ExtractMaskedBits and PackKeyLayoutD use: bits 0, 4, 8, 40
  /// and 56.
  /// </summary>
  public const int HeaderOffset = 0;
  public const int TypeOffset = 4;
  public const int SizeOffset = 8;
  public const int DataOffset = 40;
  public const int ExtraOffset = 56;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private ulong key;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private string name;

  /// <summary>
  /// Key and Name have private setters, and only the constructor sets them, so a handle keeps the
  /// values it was created with.
  /// </summary>
  public ulong Key
  {
    get
    {
      return this.key;
    }
    private set
    {
      this.key = value;
    }
  }

  public string Name
  {
    get
    {
      return this.name;
    }
    private set
    {
      this.name = value;
    }
  }

  public ResourceHandle(ulong key, string name)
  {
    this.Key = key;
    this.Name = name;
  }

  public string LookupName()
  {
    return this.name;
  }

  public string PeekResourceName()
  {
    return this.name;
  }

  public ulong GetKey()
  {
    return this.key;
  }

  public ulong PeekKey()
  {
    return this.key;
  }

  public ulong ReadKey()
  {
    return this.key;
  }

  public ulong FetchKey()
  {
    return this.key;
  }

  /// <summary>
  /// A bundle is unloaded with true, which in Unity also destroys the assets loaded from it; a
  /// texture or sprite is destroyed. Unity's bool test on an object is false for null, so a missing
  /// texture or sprite is skipped.
  /// </summary>
  protected virtual void UnloadTypedAssetsDirect()
  {
    if (this.IsEmpty())
      return;
    switch ((AssetKind) this.ReadTypeField())
    {
      case AssetKind.AssetBundle:
        AssetBundle assetBundle = this.GetAssetObject(0) as AssetBundle;
        if (assetBundle != null)
          assetBundle.Unload(true);
        break;
      case AssetKind.Texture2D:
        Texture2D texture = this.GetAssetObject(0) as Texture2D;
        if (texture)
          UnityEngine.Object.Destroy(texture);
        break;
      case AssetKind.Sprite:
        Sprite sprite = this.GetAssetObject(0) as Sprite;
        if (sprite)
          UnityEngine.Object.Destroy(sprite);
        break;
      default:
        break;
    }
  }

  /// <summary>
  /// Checks IsSlotEmpty rather than IsEmpty, so it depends on GetSlotCount, which is 1 unless a
  /// subclass overrides it. The bundle and texture are looked up by slot 1 and the sprite through
  /// GetAssetObject(1).
  /// </summary>
  protected virtual void UnloadTypedAssetsIndexed()
  {
    if (this.IsSlotEmpty())
      return;
    switch ((AssetKind) this.ReadTypeField())
    {
      case AssetKind.AssetBundle:
        AssetBundle assetBundle = this.GetAssetObjectBySlot(1) as AssetBundle;
        if (assetBundle != null)
          assetBundle.Unload(true);
        break;
      case AssetKind.Texture2D:
        Texture2D texture2D = this.GetAssetObjectBySlot(1) as Texture2D;
        if (texture2D)
          UnityEngine.Object.Destroy(texture2D);
        break;
      case AssetKind.Sprite:
        Sprite sprite = this.GetAssetObject(1) as Sprite;
        if (sprite)
          UnityEngine.Object.Destroy(sprite);
        break;
      default:
        break;
    }
  }

  /// <summary>
  /// The kind comes from ReadTypeField, bits 4 to 7 of the key. The bundle is unloaded with false,
  /// so assets already taken from it stay alive.
  /// </summary>
  protected virtual void UnloadTypedAssetsSoft()
  {
    if (this.IsEmpty())
      return;
    switch ((AssetKind) this.ReadTypeField())
    {
      case AssetKind.AssetBundle:
        AssetBundle assetBundle = this.GetAssetObjectBySlot(1) as AssetBundle;
        if (assetBundle != null)
          assetBundle.Unload(false);
        break;
      case AssetKind.Texture2D:
        Texture2D texture = this.GetAssetObject(1) as Texture2D;
        if (texture)
          UnityEngine.Object.Destroy(texture);
        break;
      case AssetKind.Sprite:
        Sprite sprite = this.GetAssetObject(1) as Sprite;
        if (sprite)
          UnityEngine.Object.Destroy(sprite);
        break;
      default:
        break;
    }
  }

  /// <summary>
  /// The kind comes from ReadTypeCode rather than ReadTypeField, and every kind is looked up
  /// through GetAssetObjectBySlot(0).
  /// </summary>
  protected virtual void UnloadTypedAssets()
  {
    if (this.IsEmpty())
      return;
    switch ((AssetKind) this.ReadTypeCode())
    {
      case AssetKind.AssetBundle:
        AssetBundle assetBundle = this.GetAssetObjectBySlot(0) as AssetBundle;
        if (assetBundle != null)
          assetBundle.Unload(true);
        break;
      case AssetKind.Texture2D:
        Texture2D texture = this.GetAssetObjectBySlot(0) as Texture2D;
        if (texture)
          UnityEngine.Object.Destroy(texture);
        break;
      case AssetKind.Sprite:
        Sprite sprite = this.GetAssetObjectBySlot(0) as Sprite;
        if (sprite)
          UnityEngine.Object.Destroy(sprite);
        break;
      default:
        break;
    }
  }

  /// <summary>
  /// Mixes lookups: the bundle comes from GetAssetObject(1) and is unloaded with false, the texture
  /// from slot 1 and the sprite from GetAssetObject(0).
  /// </summary>
  protected virtual void UnloadTypedAssetsMixed()
  {
    if (this.IsSlotEmpty())
      return;
    switch ((AssetKind) this.ReadTypeField())
    {
      case AssetKind.AssetBundle:
        AssetBundle assetBundle = this.GetAssetObject(1) as AssetBundle;
        if (assetBundle != null)
          assetBundle.Unload(false);
        break;
      case AssetKind.Texture2D:
        Texture2D texture = this.GetAssetObjectBySlot(1) as Texture2D;
        if (texture)
          UnityEngine.Object.Destroy(texture);
        break;
      case AssetKind.Sprite:
        Sprite sprite = this.GetAssetObject(0) as Sprite;
        if (sprite)
          UnityEngine.Object.Destroy(sprite);
        break;
      default:
        break;
    }
  }

  /// <summary>
  /// The base defaults describe a handle with nothing loaded: load state 0, so IsReady is true, and
  /// active count 0, so IsEmpty is true and the unload routines that check it return at once.
  /// </summary>
  public virtual int GetLoadState()
  {
    return 0;
  }

  public virtual int GetActiveCount()
  {
    return 0;
  }

  public virtual object GetAssetObject(int index = 0)
  {
    return null;
  }

  public virtual object GetAssetObjectBySlot(int index = 0)
  {
    return null;
  }

  /// <summary>
  /// The bundle loaders cast with as, so they return null when the object at the index is missing
  /// or is not an AssetBundle.
  /// </summary>
  public UnityEngine.AssetBundle LoadAssetBundle(int index = 0)
  {
    return this.GetAssetObject(index) as UnityEngine.AssetBundle;
  }

  public UnityEngine.AssetBundle LoadBundleSlot(int index = 0)
  {
    return this.GetAssetObjectBySlot(index) as UnityEngine.AssetBundle;
  }

  public UnityEngine.AssetBundle LoadBundleAlt(int index = 0)
  {
    return this.GetAssetObject(index) as UnityEngine.AssetBundle;
  }

  public UnityEngine.AssetBundle LoadBundleDefault(int index = 0)
  {
    return this.GetAssetObjectBySlot(index) as UnityEngine.AssetBundle;
  }

  /// <summary>
  /// ResourceManager.Release decides whether the unload runs; when it returns false the handle's
  /// objects are left in place. DisposeResource is the only caller that passes true.
  /// </summary>
  public void ReleaseIndexed()
  {
    if (!ResourceManager.Release(this, false))
      return;
    this.UnloadTypedAssetsIndexed();
  }

  public void DisposeResource()
  {
    if (!ResourceManager.Release(this, true))
      return;
    this.UnloadTypedAssetsDirect();
  }

  public void ReleaseDirect()
  {
    if (!ResourceManager.Release(this, false))
      return;
    this.UnloadTypedAssetsDirect();
  }

  public void ReleaseTypedSoft()
  {
    if (!ResourceManager.Release(this, false))
      return;
    this.UnloadTypedAssetsSoft();
  }

  public void ReleaseTypedShallow()
  {
    if (!ResourceManager.Release(this, false))
      return;
    this.UnloadTypedAssetsSoft();
  }

  public bool IsReady()
  {
    return this.GetLoadState() == 0;
  }

  public bool IsEmpty()
  {
    return this.GetActiveCount() == 0;
  }

  public virtual int GetSlotCount()
  {
    return 1;
  }

  public bool IsSlotEmpty()
  {
    return this.GetSlotCount() == 0;
  }

  public uint ReadHeaderByte()
  {
    return ResourceHandle.ExtractMaskedBits(this.Key, 0);
  }

  public uint ReadExtraCode()
  {
    return ResourceHandle.ExtractShiftedBits(this.Key, -124);
  }

  public uint ReadKeyBits8()
  {
    return ResourceHandle.ExtractMaskedBits(this.Key, 8);
  }

  public uint ReadTypeField()
  {
    return ResourceHandle.ExtractMaskedBits(this.Key, 4);
  }

  public uint ReadReserveBits()
  {
    return ResourceHandle.ExtractShiftedBits(this.Key, -13);
  }

  public uint ReadLowerBits()
  {
    return ResourceHandle.ExtractBitsA(this.Key, -5);
  }

  public uint ReadKeyBits16()
  {
    return ResourceHandle.ExtractMaskedBits(this.Key, 40);
  }

  public uint ReadChecksumBits()
  {
    return ResourceHandle.ExtractBits(this.FetchKey(), 95);
  }

  public uint ReadLowBits()
  {
    return ResourceHandle.ExtractBitsA(this.PeekKey(), -79);
  }

  public uint ReadHighBits()
  {
    return ResourceHandle.ExtractShiftedBits(this.Key, -128);
  }

  public uint ReadTrailingBits()
  {
    return ResourceHandle.ExtractShiftedBits(this.ReadKey(), -103);
  }

  public uint ReadMidBits()
  {
    return ResourceHandle.ExtractShiftedBits(this.FetchKey(), 2);
  }

  public uint ReadTailByte()
  {
    return ResourceHandle.ExtractMaskedBits(this.FetchKey(), 65);
  }

  public uint ReadLowByte()
  {
    return ResourceHandle.ExtractMaskedBits(this.ReadKey(), 5);
  }

  public uint ReadHeaderBits()
  {
    return ResourceHandle.ExtractBitsA(this.GetKey(), 0);
  }

  public uint ReadFlagsHigh()
  {
    return ResourceHandle.ExtractBits(this.FetchKey(), 120);
  }

  public uint ReadDetailBits()
  {
    return ResourceHandle.ExtractBits(this.PeekKey(), 6);
  }

  public uint ReadUpperBits()
  {
    return ResourceHandle.ExtractBits(this.Key, 98);
  }

  public uint ReadSizeBits()
  {
    return ResourceHandle.ExtractBitsA(this.FetchKey(), 1);
  }

  public uint ReadExtraByte()
  {
    return ResourceHandle.ExtractMaskedBits(this.Key, 56);
  }

  public uint ReadTypeCodeAlt()
  {
    return ResourceHandle.ExtractShiftedBits(this.Key, 3);
  }

  public uint ReadHeaderWord()
  {
    return ResourceHandle.ExtractMaskedBits(this.Key, 0);
  }

  public uint ReadTypeCode()
  {
    return ResourceHandle.ExtractShiftedBits(this.Key, 3);
  }

  /// <summary>
  /// The mask is chosen from the shift: 32 bits at 8, 16 bits at 40, 8 bits at 56 and 4 bits
  /// otherwise. For a key from PackKeyLayoutD(1, 2, 3, 4, 5), shift 4 returns 4 and shift 40
  /// returns 2. A ulong shift uses only the low six bits of its count, so 65 reads as 1.
  /// </summary>
  public static uint ExtractMaskedBits(ulong value, int shift)
  {
    uint num = 15;
    switch (shift)
    {
      case 8:
        num = uint.MaxValue;
        break;
      case 40:
        num = 65535U;
        break;
      case 56:
        num = (uint) byte.MaxValue;
        break;
    }
    return (uint) ((value >> shift) & num);
  }

  /// <summary>
  /// The switch compares the argument as passed, but the shift applied is the argument AND 213,
  /// then its low six bits. ReadTypeCode passes 3, and 3 &amp; 213 = 1, so it gets (key &gt;&gt; 1)
  /// &amp; 35, which keeps bits 0, 1 and 5 of the shifted key.
  /// </summary>
  public static uint ExtractShiftedBits(ulong value, int shift)
  {
    uint num = 35;
    switch (shift)
    {
      case 4:
        num = uint.MaxValue;
        break;
      case -54:
        num = 81U;
        break;
      case -8:
        num = 4294967107U;
        break;
    }
    return (uint) ((value >> (shift & 213)) & num);
  }

  /// <summary>
  /// Follows the same pattern with shift AND 99 and a default mask of 34; ReadSizeBits passes 1,
  /// which stays 1, so it returns (key &gt;&gt; 1) &amp; 34.
  /// </summary>
  public static uint ExtractBitsA(ulong value, int shift)
  {
    uint num = 34;
    switch (shift)
    {
      case 2:
        num = uint.MaxValue;
        break;
      case 34:
        num = 197U;
        break;
      case 117:
        num = 111U;
        break;
    }
    return (uint) ((value >> (shift & 99)) & num);
  }

  /// <summary>
  /// Follows the same pattern with shift AND 74 and a default mask of 29; ReadDetailBits passes 6,
  /// and 6 &amp; 74 = 2, which gives (key &gt;&gt; 2) &amp; 29.
  /// </summary>
  public static uint ExtractBits(ulong value, int shift)
  {
    uint num = 29;
    switch (shift)
    {
      case 7:
        num = uint.MaxValue;
        break;
      case -117:
        num = 127U;
        break;
      case 10:
        num = 195U;
        break;
    }
    return (uint) ((value >> (shift & 74)) & num);
  }

  /// <summary>
  /// The fields are combined with OR, so any that overlap merge: here third and fifth both sit at
  /// bit 0, so third 1 and fifth 2 give 3. The fourth and fifth arguments are shifted as 32-bit
  /// values before widening, so any bits moved past bit 31 are lost.
  /// </summary>
  public static ulong PackKeyLayoutA(uint first, uint second, uint third, uint fourth, uint fifth)
  {
    return (ulong) first << 45 | (ulong) second << 48 | (ulong) third << 0 | (ulong) (fourth << 2) | (ulong) (fifth << 0);
  }

  public static ulong PackKeyLayoutB(uint first, uint second, uint third, uint fourth, uint fifth)
  {
    return (ulong) first << 37 | (ulong) second << 33 | (ulong) third << 2 | (ulong) (fourth << 5) | (ulong) (fifth << 1);
  }

  public static ulong PackKeyLayoutC(uint first, uint second, uint third, uint fourth, uint fifth)
  {
    return (ulong) first << 61 | (ulong) second << 30 | (ulong) third << 5 | (ulong) (fourth << 1) | (ulong) (fifth << 0);
  }

  /// <summary>
  /// Places fields at the positions ExtractMaskedBits reads, so values within their widths (first 8
  /// bits, second 16, third 32, fourth and fifth 4) come back unchanged; a larger fourth spills
  /// into the third's bits.
  /// </summary>
  public static ulong PackKeyLayoutD(uint first, uint second, uint third, uint fourth, uint fifth)
  {
    return (ulong) first << 56 | (ulong) second << 40 | (ulong) third << 8 | (ulong) (fourth << 4) | (ulong) (fifth << 0);
  }
}
