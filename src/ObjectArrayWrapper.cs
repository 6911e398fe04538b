/*
 * Holds its own copy of an object array and serves the items by index until one of the unload
 * overrides runs. Each unload override calls a base unload method and then drops the array. After
 * that the count is zero and every lookup returns null.
 */
using UnityEngine;

public class ObjectArrayWrapper : ResourceHandle
{
    private object[] items;

    protected override void UnloadTypedAssets()
    {
        base.UnloadTypedAssetsSoft();
        items = null;
    }

    public override object GetAssetObject(int index = 0)
    {
        // The bound comes from GetActiveCount, so once the array is cleared no index passes this
        // check.
        if (index >= 0 && index < GetActiveCount())
        {
            return items[index];
        }

        return null;
    }

    public ObjectArrayWrapper(ulong id, string name, object[] sourceItems) : base(id, name)
    {
        // Copies the element references into a new array, so later slot changes in the caller's
        // array do not show up here. A null sourceItems throws here.
        int count = sourceItems.Length;
        items = new object[count];
        for (int i = 0; i < count; i++)
        {
            items[i] = sourceItems[i];
        }
    }

    public override int GetActiveCount()
    {
        if (items == null)
        {
            return 0;
        }

        return items.Length;
    }

    protected override void UnloadTypedAssetsDirect()
    {
        base.UnloadTypedAssetsDirect();
        items = null;
    }

    protected override void UnloadTypedAssetsMixed()
    {
        base.UnloadTypedAssetsDirect();
        items = null;
    }
}
