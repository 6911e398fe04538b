/// <summary>
/// Wraps one object so that the base class's kind-driven unload routines can reach it through
/// GetAssetObject. A null reference counts as empty: GetActiveCount returns 0 then and 1 otherwise,
/// and the base IsEmpty check relies on that count. Each unload override and ClearAfter method runs
/// a base routine and then sets the reference to null. GetAssetObjectBySlot is not overridden, so
/// it still returns null here.
/// </summary>
public class ObjectResourceHandle : ResourceHandle
{
  private object heldObject;

  public ObjectResourceHandle(ulong key, string name, object heldObject)
    : base(key, name)
  {
    this.heldObject = heldObject;
  }

  /// <summary>
  /// Returns 1 whether or not an object is held, so the base IsReady, which tests for 0, is false
  /// for every handle of this class.
  /// </summary>
  public override int GetLoadState()
  {
    return this.heldObject == null ? 1 : 1;
  }

  public override int GetActiveCount()
  {
    return this.heldObject == null ? 0 : 1;
  }

  /// <summary>
  /// The index is ignored; any index, including the 1 passed by the soft unload, yields the same
  /// held object.
  /// </summary>
  public override object GetAssetObject(int index = 0)
  {
    return this.heldObject;
  }

  /// <summary>
  /// The ZeroA, ZeroB, ZeroC and One helpers return fixed values; the Has helpers return 1 when an
  /// object is held and the Missing helpers the reverse.
  /// </summary>
  public virtual int GetConstantZeroB()
  {
    return this.heldObject == null ? 0 : 0;
  }

  public virtual int HasHeldObjectFlag()
  {
    return this.heldObject == null ? 0 : 1;
  }

  public virtual int GetConstantOne()
  {
    return this.heldObject == null ? 1 : 1;
  }

  public virtual int GetConstantZeroA()
  {
    return this.heldObject == null ? 0 : 0;
  }

  public virtual int GetConstantZeroC()
  {
    return this.heldObject == null ? 0 : 0;
  }

  public virtual int HasHeldObjectToggle()
  {
    return this.heldObject == null ? 0 : 1;
  }

  public virtual int IsHeldObjectMissingAlt()
  {
    int num;
    if (this.heldObject != null)
    {
      num = 0;
    }
    else
    {
      num = 1;
    }
    return num;
  }

  public virtual int IsHeldObjectMissing()
  {
    int num;
    if (this.heldObject != null)
    {
      num = 0;
    }
    else
    {
      num = 1;
    }
    return num;
  }

  public virtual int HasHeldObject()
  {
    return this.heldObject == null ? 0 : 1;
  }

  /// <summary>
  /// Like GetAssetObject, the lettered getters ignore the index and return the held object, or null
  /// once an unload has cleared it.
  /// </summary>
  public virtual object GetHeldObjectB(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectC(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectD(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectL(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectE(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectI(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectA(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectM(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectK(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectF(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectH(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectO(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectN(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectP(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectG(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectJ(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectQ(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectR(int index = 0)
  {
    return this.heldObject;
  }

  public virtual object GetHeldObjectS(int index = 0)
  {
    return this.heldObject;
  }

  /// <summary>
  /// The base routine must run first because it reads the object through GetAssetObject and exits
  /// early through IsEmpty; clearing the field first would leave nothing to destroy. ReleaseDirect,
  /// DisposeResource and the soft Release methods reach these overrides through virtual dispatch,
  /// so they also drop the reference.
  /// </summary>
  protected override void UnloadTypedAssetsDirect()
  {
    base.UnloadTypedAssetsDirect();
    this.heldObject = null;
  }

  protected override void UnloadTypedAssetsSoft()
  {
    base.UnloadTypedAssetsSoft();
    this.heldObject = null;
  }

  /// <summary>
  /// The base indexed unload does not exit early here, since GetSlotCount stays 1, but its bundle
  /// and texture branches use GetAssetObjectBySlot and get null, so only a held Sprite is
  /// destroyed. ReleaseIndexed calls the base method directly and leaves the reference set.
  /// </summary>
  protected virtual void ClearAfterIndexedUnload()
  {
    base.UnloadTypedAssetsIndexed();
    this.heldObject = null;
  }

  protected virtual void ClearAfterSoftUnloadAlt()
  {
    base.UnloadTypedAssetsSoft();
    this.heldObject = null;
  }

  protected virtual void ClearAfterSoftUnload()
  {
    base.UnloadTypedAssetsSoft();
    this.heldObject = null;
  }

  protected virtual void ClearAfterMixedUnloadB()
  {
    base.UnloadTypedAssetsMixed();
    this.heldObject = null;
  }

  protected virtual void ClearAfterDirectUnload()
  {
    base.UnloadTypedAssetsDirect();
    this.heldObject = null;
  }

  protected virtual void ClearAfterMixedUnload()
  {
    base.UnloadTypedAssetsMixed();
    this.heldObject = null;
  }

  /// <summary>
  /// The base typed unload fetches every kind through GetAssetObjectBySlot(0), so in this class it
  /// destroys nothing and this method only drops the reference.
  /// </summary>
  protected virtual void ClearAfterTypedUnload()
  {
    base.UnloadTypedAssets();
    this.heldObject = null;
  }

  protected virtual void ClearAfterMixedUnloadTwo()
  {
    base.UnloadTypedAssetsMixed();
    this.heldObject = null;
  }
}
