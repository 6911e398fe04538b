using System;
using System.Collections.ObjectModel;

public class FactoryCollection<T> : Collection<T>
{
    private Func<T> factory;
    private Func<T, bool> isAvailable;

    public void PopulateInitial(int count)
    {
        for (int i = 0; i < count; i++)
        {
            CreateItem();
        }
    }

    public T FindOrCreate()
    {
        // Scans in index order and returns the first item isAvailable accepts; only when none
        // passes does it create one, so the collection grows.
        for (int i = 0; i < Count; i++)
        {
            if (isAvailable(base[i]))
            {
                return base[i];
            }
        }

        return CreateItem();
    }

    public FactoryCollection(Func<T> factory, Func<T, bool> isAvailable, int initialCount)
    {
        this.factory = factory;
        this.isAvailable = isAvailable;
        // Runs after both fields are set because CreateItem calls factory; a zero or negative
        // count adds nothing.
        PopulateInitial(initialCount);
    }

    private T CreateItem()
    {
        T t = factory();
        // Appending puts the new item in later FindOrCreate scans.
        Add(t);
        return t;
    }
}
