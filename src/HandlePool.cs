public class HandlePool<T>
	where T: class {
	class Slot {
		public	SlotKey 		Key {get;set;}
		public	int							Next {get;set;}
		public	T						Item {get;set;}
	}

	Slot[]		slots=null;

	uint capacity;

	public uint Capacity
	{
		get
		{
			return capacity;
		}
		private set
		{
			capacity = value;
		}
	}
	uint count;

	public uint Count
	{
		get
		{
			return count;
		}
		private set
		{
			count = value;
		}
	}
	int freeHead;

	public int FreeHead
	{
		get
		{
			return freeHead;
		}
		private set
		{
			freeHead = value;
		}
	}
	int cursor;

	public int Cursor
	{
		get
		{
			return cursor;
		}
		private set
		{
			cursor = value;
		}
	}
	int freeTail;

	public int FreeTail
	{
		get
		{
			return freeTail;
		}
		private set
		{
			freeTail = value;
		}
	}

	public void ResetEmpty()
	{
		slots=null;
		Capacity = 0;
		Count = 0;
		FreeHead = -1;
		Cursor = -1;
		FreeTail = -1;
	}

	/// <summary>
	/// Allocates the slots and chains all of them into the free list in ascending order.
	/// The capacity must be a power of two.
	/// </summary>
	/// <param name="initialCapacity"></param>
	public void InitializeAscendingFree(uint initialCapacity)
	{
		ResetEmpty();

		// The capacity must be a power of two so the low bits of a key can serve as the slot
		// index; any other value leaves the pool empty, and so does zero. For 8, bits ends at 3
		// and 1 << 3 matches.
		uint remaining = initialCapacity >> 1;
		int bits = 0;
		while (remaining != 0)
		{
			remaining >>= 1;
			bits++;
		}
		if ((1 << bits) != initialCapacity)
			return;

		slots = new Slot[initialCapacity];

		uint i;
		for (i = 0; i < initialCapacity; i++)
		{
			slots[i] = new Slot();
			// Each key starts out equal to its slot index, so masking a key with Capacity - 1
			// always gives back this slot.
			slots[i].Key = SlotKey.LOIKLMHIALA(i);
			slots[i].Next = (int)i + 1;
		}

		slots[initialCapacity - 1].Next = -1;

		Capacity = initialCapacity;
		Count = 0;
		FreeHead = 0;
		Cursor = 0;
		FreeTail = (int)Capacity - 1;
	}

	int GetSlotIndex(SlotKey key)
	{
		// This relies on Capacity being a power of two; on an empty pool the mask wraps to all
		// ones and the slots array is null.
		uint mask = Capacity - 1;
		return (int)(SlotKey.LOIKLMHIALA(key) & mask);
	}

	public SlotKey GetKeyAt(int index)
	{
		if (index < 0 || index >= (long)Capacity)
			return SlotKey.LOIKLMHIALA(SlotKey.InvalidKey);

		Slot slot = slots[index];
		return slot.Key;
	}

	/// <summary>
	/// Stores the item in the first free slot.
	/// </summary>
	/// <param name="item">The item to store.</param>
	/// <returns>The key of the slot, or the invalid key when the item is null or the pool is full.</returns>
	public SlotKey Acquire(T item)
	{
	    if (item == null)
            return SlotKey.LOIKLMHIALA(SlotKey.InvalidKey);

		if (Count >= Capacity)
			return SlotKey.LOIKLMHIALA(SlotKey.InvalidKey);

		Count++;

		// Count below Capacity guarantees the free list is not empty here, so FreeHead is a valid
		// index.
		Slot slot = slots[FreeHead];
		FreeHead = slot.Next;
		if (FreeHead == -1)
		    FreeTail = -1;

		// Setting the in-use bit changes the key that the caller holds, so keys for the slot while
		// it is free never match it.
		slot.Key = SlotKey.LOIKLMHIALA(SlotKey.LOIKLMHIALA(slot.Key) |
			SlotKey.InUseBit);

		slot.Item = item;

		return slot.Key;
	}

	/// <summary>
	/// Frees the slot of the key, bumps its version and appends it to the free list.
	/// </summary>
	/// <param name="key"></param>
	public void UnlinkSlot(SlotKey key)
	{
		if (SlotKey.LOIKLMHIALA(key) == SlotKey.InvalidKey)
			return;
		
		int index = GetSlotIndex(key);
		Slot slot = slots[index];
		if ((SlotKey.LOIKLMHIALA(slot.Key) & SlotKey.InUseBit) == 0 ||
			SlotKey.LOIKLMHIALA(slot.Key) != SlotKey.LOIKLMHIALA(key))
			return;

		// The cursor moves on so that it never rests on a slot that is being freed.
		if (Cursor == index)
			Cursor = slot.Next;

		slot.Key = SlotKey.LOIKLMHIALA(SlotKey.LOIKLMHIALA(slot.Key) &
			~SlotKey.InUseBit);

		// Adding Capacity bumps the version while leaving the index bits as they were; if the
		// carry reaches the in-use bit, that bit is cleared again so the slot still reads as free.
		slot.Key = SlotKey.LOIKLMHIALA(SlotKey.LOIKLMHIALA(slot.Key) +
			Capacity);
		if (0 != (SlotKey.LOIKLMHIALA(slot.Key) & SlotKey.InUseBit))
			slot.Key = SlotKey.LOIKLMHIALA(SlotKey.LOIKLMHIALA(slot.Key) &
				~SlotKey.InUseBit);

		// Freed slots are added at the tail, so a slot is reused as late as possible.
		slot.Next = -1;

		if (FreeTail == -1)
		{
		    FreeHead = index;
			FreeTail = index;
		}
		else
		{
			slots[FreeTail].Next = index;
			FreeTail = index;
		}
		Count--;
	}

	/// <summary>
	/// Returns the item in the slot at the index, or null when the slot is not in use.
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public T GetItemAt(int index)
	{
		if (index < 0 || index >= (long)Capacity)
			return null;

		Slot slot = slots[index];

		if (0 != (SlotKey.LOIKLMHIALA(slot.Key) & SlotKey.InUseBit))
			return slot.Item;

		return null;
	}

	/// <summary>
	/// Returns the item stored under the key, or null when the key is stale or unused.
	/// </summary>
	/// <param name="key"></param>
	/// <returns></returns>
	public T GetItemByKey(SlotKey key)
	{
		int index = GetSlotIndex(key);
		Slot slot = slots[index];
		// Both checks are needed: the slot must be in use and the key must match, version
		// included, or a stale key could reach a newer item.
		if (((SlotKey.LOIKLMHIALA(slot.Key) & SlotKey.InUseBit) != 0) &&
			(SlotKey.LOIKLMHIALA(slot.Key) == SlotKey.LOIKLMHIALA(key)))
			return slot.Item;

		return null;
	}

	/// <summary>
	/// Returns the link stored in the slot at the index, or -1 when the slot is not in use.
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public int GetPredecessorIndex(int index)
	{
		if (index < 0 || index >= (long)Capacity)
			return -1;

		Slot slot = slots[index];

		if (0 != (SlotKey.LOIKLMHIALA(slot.Key) & SlotKey.InUseBit))
			return slot.Next;

		return -1;
	}
}
