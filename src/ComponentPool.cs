/*
 * Keeps a list of clones of one prefab component, each parented under a shared transform. The
 * constructor records the prefab, parent and world-position flag, then fills the list through
 * AddNewItem, which also serves later growth. The swap methods exchange the hierarchy order of two
 * pooled objects by their list positions, leaving list order unchanged, and the remaining getters
 * return the stored flag or parent.
 */
using UnityEngine;
using System;
using System.Collections.ObjectModel;

public class ComponentPool<T> : Collection<T> where T : Component
{
    /// <summary>
    /// Prefab we want to duplicate.
    /// </summary>
    public T Prefab
    { get; private set; }
    
    /// <summary>
    /// Container where the prefab is.
    /// </summary>
    public Transform Parent
    { get; private set; }
    
    /// <summary>
    /// Option to worldPositionStays when set to parent.
    /// </summary>
    public bool KeepWorldPosition
    { get; private set; }

    /// <summary>
    /// Builds count clones up front; a count of zero or less leaves the pool empty.
    /// </summary>
    public ComponentPool(T prefab, int count, Transform parent, bool worldPositionStays = false)
    {
        // A null prefab only logs an error and returns, so the pool stays empty with Prefab and
        // Parent unset; AddNewItem should not be called on such a pool.
        if (prefab == null)
        {
            Debug.LogError("prefab is null");
            return;
        }
        Prefab = prefab;
        Parent = parent;
        KeepWorldPosition = worldPositionStays;

        for(int i = 0; i < count; i++)
        {
            AddNewItem();
        }
    }

    public T AddNewItem()
    {
        // Each clone is made with no parent first and only then attached, so KeepWorldPosition
        // decides whether its world pose or its prefab-local values survive the move.
        var instance = UnityEngine.Object.Instantiate(Prefab);
        instance.transform.SetParent(Parent, KeepWorldPosition);
        // Items are added at the end, so list index matches creation order.
        base.Add(instance);

        return instance;
    }

    /// <summary>
    /// firstIndex and secondIndex are list positions, not sibling indices; an out-of-range position
    /// throws from the list indexer.
    /// </summary>
    public void SwitchSiblingOrder(int firstIndex, int secondIndex)
    {
        // The first item's sibling index must be read before it is moved, because moving it shifts
        // the siblings in between.
        var index1 = base.Items[firstIndex].transform.GetSiblingIndex();
        // Trace with siblings 1 and 4: the first item moves to 4, the items at 2 to 4 shift down,
        // so the second item now sits at 3.
        base.Items[firstIndex].transform.SetSiblingIndex(base.Items[secondIndex].transform.GetSiblingIndex());
        // The second item then moves from 3 to the saved 1, and the first stays at 4, completing
        // the swap; both items must still share one parent for this to hold.
        base.Items[secondIndex].transform.SetSiblingIndex(index1);
    }

    /// <summary>
    /// Same sibling swap as SwitchSiblingOrder, step for step.
    /// </summary>
    public void ReorderSiblingPair(int firstIndex, int secondIndex)
    {
        var index1 = base.Items[firstIndex].transform.GetSiblingIndex();
        base.Items[firstIndex].transform.SetSiblingIndex(base.Items[secondIndex].transform.GetSiblingIndex());
        base.Items[secondIndex].transform.SetSiblingIndex(index1);
    }

    public void ExchangeChildIndices(int firstIndex, int secondIndex)
    {
        var index1 = base.Items[firstIndex].transform.GetSiblingIndex();
        base.Items[firstIndex].transform.SetSiblingIndex(base.Items[secondIndex].transform.GetSiblingIndex());
        base.Items[secondIndex].transform.SetSiblingIndex(index1);
    }

    public void InterchangeSiblings(int firstIndex, int secondIndex)
    {
        var index1 = base.Items[firstIndex].transform.GetSiblingIndex();
        base.Items[firstIndex].transform.SetSiblingIndex(base.Items[secondIndex].transform.GetSiblingIndex());
        base.Items[secondIndex].transform.SetSiblingIndex(index1);
    }

    public void PermuteSiblings(int firstIndex, int secondIndex)
    {
        var index1 = base.Items[firstIndex].transform.GetSiblingIndex();
        base.Items[firstIndex].transform.SetSiblingIndex(base.Items[secondIndex].transform.GetSiblingIndex());
        base.Items[secondIndex].transform.SetSiblingIndex(index1);
    }

    public void MoveSiblingPair(int firstIndex, int secondIndex)
    {
        var index1 = base.Items[firstIndex].transform.GetSiblingIndex();
        base.Items[firstIndex].transform.SetSiblingIndex(base.Items[secondIndex].transform.GetSiblingIndex());
        base.Items[secondIndex].transform.SetSiblingIndex(index1);
    }

    public void SwapSiblingIndices(int firstIndex, int secondIndex)
    {
        var index1 = base.Items[firstIndex].transform.GetSiblingIndex();
        base.Items[firstIndex].transform.SetSiblingIndex(base.Items[secondIndex].transform.GetSiblingIndex());
        base.Items[secondIndex].transform.SetSiblingIndex(index1);
    }

    public void TransposeSiblings(int firstIndex, int secondIndex)
    {
        var index1 = base.Items[firstIndex].transform.GetSiblingIndex();
        base.Items[firstIndex].transform.SetSiblingIndex(base.Items[secondIndex].transform.GetSiblingIndex());
        base.Items[secondIndex].transform.SetSiblingIndex(index1);
    }

    public void ExchangeSiblings(int firstIndex, int secondIndex)
    {
        var index1 = base.Items[firstIndex].transform.GetSiblingIndex();
        base.Items[firstIndex].transform.SetSiblingIndex(base.Items[secondIndex].transform.GetSiblingIndex());
        base.Items[secondIndex].transform.SetSiblingIndex(index1);
    }

    public void SwapSiblings(int firstIndex, int secondIndex)
    {
        var index1 = base.Items[firstIndex].transform.GetSiblingIndex();
        base.Items[firstIndex].transform.SetSiblingIndex(base.Items[secondIndex].transform.GetSiblingIndex());
        base.Items[secondIndex].transform.SetSiblingIndex(index1);
    }

    /// <summary>
    /// Same swap again; passing equal positions sets the item to its own index and leaves the order
    /// unchanged.
    /// </summary>
    public void SwapChildPositions(int firstIndex, int secondIndex)
    {
        var index1 = base.Items[firstIndex].transform.GetSiblingIndex();
        base.Items[firstIndex].transform.SetSiblingIndex(base.Items[secondIndex].transform.GetSiblingIndex());
        base.Items[secondIndex].transform.SetSiblingIndex(index1);
    }

    /// <summary>
    /// Returns the worldPositionStays flag fixed at construction; it is false when the constructor
    /// returned early on a null prefab.
    /// </summary>
    public bool KeepWorldState()
    {
        return KeepWorldPosition;
    }

    public bool KeepWorldValue()
    {
        return KeepWorldPosition;
    }

    public bool KeepWorldMode()
    {
        return KeepWorldPosition;
    }

    public bool KeepWorldAllowed()
    {
        return KeepWorldPosition;
    }

    public bool KeepWorldEnabled()
    {
        return KeepWorldPosition;
    }

    public bool KeepWorldFlag()
    {
        return KeepWorldPosition;
    }

    public bool KeepWorldRequested()
    {
        return KeepWorldPosition;
    }

    public bool KeepWorldStatus()
    {
        return KeepWorldPosition;
    }

    public bool KeepWorldSetting()
    {
        return KeepWorldPosition;
    }

    public bool KeepWorldCurrent()
    {
        return KeepWorldPosition;
    }

    public bool KeepWorldActive()
    {
        return KeepWorldPosition;
    }

    public bool KeepWorldOption()
    {
        return KeepWorldPosition;
    }

    /// <summary>
    /// Returns the container given at construction, which may be null, in which case clones sit at
    /// the scene root.
    /// </summary>
    public Transform CurrentParentTransform()
    {
        return Parent;
    }

    public Transform ParentTransformCurrent()
    {
        return Parent;
    }

    public Transform ParentTransformValue()
    {
        return Parent;
    }

    public Transform ParentTransformOf()
    {
        return Parent;
    }

    public Transform ReadParentTransform()
    {
        return Parent;
    }

    public Transform QueryParentTransform()
    {
        return Parent;
    }

    public Transform ParentTransformRead()
    {
        return Parent;
    }

    public Transform ParentTransformFetch()
    {
        return Parent;
    }

    public Transform ParentTransformHandle()
    {
        return Parent;
    }

    public Transform LookupParentTransform()
    {
        return Parent;
    }

    public Transform FetchParentTransform()
    {
        return Parent;
    }

    public Transform PeekParentTransform()
    {
        return Parent;
    }

    public Transform ParentTransformCopy()
    {
        return Parent;
    }

    /// <summary>
    /// Returns the same reference as Parent, not a copy of the transform.
    /// </summary>
    public Transform ParentTransformSnapshot()
    {
        return Parent;
    }
}
