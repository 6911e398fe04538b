using System;
using System.Collections.Generic;

public class SettingsReader
{
	/// <summary>
	/// The object passed to the most recent bind call, kept as given even when it is not a
	/// dictionary, so the raw getters below can still return it.
	/// </summary>
	private object source;

	/// <summary>
	/// The source cast with as to a string-keyed dictionary; it is null when the source is null or
	/// of another type, so every lookup has to allow for a null dictionary.
	/// </summary>
	private Dictionary<string, object> data;

    /// <summary>
    /// Splits the stored string on opening brackets only and drops empty pieces, so "[a][b]" calls
    /// back with "a]" then "b]". A missing key, a null value or an empty string means the callback
    /// is never called.
    /// </summary>
    public void InvokeForEachBracketSegment(string key, Action<string> callback)
    {
        string[] array = null;
        string text = this.ReadValue<string>(key);
        if (!string.IsNullOrEmpty(text))
        {
            array = text.Split(new char[]
            {
                '['
            }, StringSplitOptions.RemoveEmptyEntries);
        }
        if (array != null && array.Length != 0)
        {
            foreach (string obj in array)
            {
                callback(obj);
            }
        }
    }

    /// <summary>
    /// Reads the key as a byte, and any nonzero byte counts as true. A missing key makes ReadValue
    /// return default 0, so the answer is false; the other byte-flag methods below work the same
    /// way.
    /// </summary>
    public bool IsEnabled(string key)
    {
        byte value = this.ReadValue<byte>(key);
        return Convert.ToBoolean(value);
    }

    public bool IsVisible(string key)
    {
        byte value = this.ReadValue<byte>(key);
        return Convert.ToBoolean(value);
    }

    /// <summary>
    /// The base class has no label and returns an empty string; the other virtual text getters
    /// follow the same pattern.
    /// </summary>
    public virtual string GetLabel()
    {
        return string.Empty;
    }

    public bool IsActive(string key)
    {
        byte value = this.ReadValue<byte>(key);
        return Convert.ToBoolean(value);
    }

    /// <summary>
    /// Unlike HasKey, this answers true when no dictionary is bound, so an unbound reader treats
    /// every key as acceptable.
    /// </summary>
    public bool HasKeyOrUnset(string key)
    {
        return this.data == null || this.data.ContainsKey(key);
    }

    public virtual string GetTitle()
    {
        return string.Empty;
    }

    public bool HasKey(string key)
    {
        return this.data != null && this.data.ContainsKey(key);
    }

    public virtual string GetKey()
    {
        return string.Empty;
    }

	public bool HasKeyStrict(string key)
	{
        return this.data != null && this.data.ContainsKey(key);
	}

	public bool IsLocked(string key)
	{
        byte value = this.ReadValue<byte>(key);
        return Convert.ToBoolean(value);
	}

    /// <summary>
    /// Shares its body with Bind and the other source setters: the source is stored first and the
    /// dictionary view is rebuilt from it, replacing any earlier one.
    /// </summary>
    public virtual void SetSource(object source)
    {
        this.source = source;
        if (this.source == null)
        {
            this.data = null;
        }
        else
        {
            this.data = (this.source as Dictionary<string, object>);
        }
    }

	public object GetRawSource()
	{
		return source;
	}

    /// <summary>
    /// Each comma segment that is exactly "1" becomes true and any other segment false; empty
    /// segments are dropped, so "1,0,,1" gives true, false, true.
    /// </summary>
    public List<bool> ParseFlagsLine(string key)
    {
        List<bool> results = new List<bool>();
        this.InvokeForEachCommaSegment(key, delegate(string segment)
        {
            bool item = segment == "1";
            results.Add(item);
        });
        return results;
    }

    public virtual string GetGroup()
    {
        return string.Empty;
    }

	public object GetRawValue()
	{
		return source;
	}

    public virtual void ReplaceSource(object source)
    {
        this.source = source;
        if (this.source == null)
        {
            this.data = null;
        }
        else
        {
            this.data = (this.source as Dictionary<string, object>);
        }
    }

	public bool IsHidden(string key)
	{
        byte value = this.ReadValue<byte>(key);
        return Convert.ToBoolean(value);
	}

    /// <summary>
    /// The result has three shapes. An absent key or an unbound reader gives an empty list, while a
    /// present key whose ReadValue result is null gives null.
    /// </summary>
    public List<T> ReadObjectList<T>(string key, Func<object, T> factory = null) where T : SettingsReader, new()
    {
        List<T> list = new List<T>();
        if (this.IsKeyPresent(key))
        {
            List<object> list2 = this.ReadValue<List<object>>(key);
            if (list2 == null)
            {
                return null;
            }
            foreach (object obj in list2)
            {
                // Null entries are still added as null items, so the output keeps the same
                // positions as the source list.
                T item = null;
                if (obj != null)
                {
                    if (factory != null)
                    {
                        // A supplied factory fully replaces construction and binding, and whatever
                        // it returns is added as is.
                        item = factory(obj);
                    }
                    else
                    {
                        // With no factory, each entry gets a fresh T bound through Bind.
                        item = Activator.CreateInstance<T>();
                        item.Bind(obj);
                    }
                }
                list.Add(item);
            }
        }
        return list;
    }

    /// <summary>
    /// Calls the virtual Bind, so a subclass override of Bind runs before that subclass's own
    /// constructor body.
    /// </summary>
    public SettingsReader(object source)
    {
        this.Bind(source);
    }

	public object GetBackingObject()
	{
		return source;
	}

	public object GetStoredObject()
	{
		return source;
	}

	public bool IsReady(string key)
	{
        byte value = this.ReadValue<byte>(key);
        return Convert.ToBoolean(value);
	}

    public virtual string GetSummary()
    {
        return string.Empty;
    }

    public bool IsKeyPresent(string key)
    {
        return this.data != null && this.data.ContainsKey(key);
    }

    /// <summary>
    /// Has no null check, so callers must make sure a dictionary is bound before calling it.
    /// </summary>
    protected bool ContainsKeyTernary(string key)
    {
        return this.data.ContainsKey(key);
    }

    public virtual void UpdateSource(object source)
    {
        this.source = source;
        if (this.source == null)
        {
            this.data = null;
        }
        else
        {
            this.data = (this.source as Dictionary<string, object>);
        }
    }

    public bool IsDeleted(string key)
    {
        byte value = this.ReadValue<byte>(key);
        return Convert.ToBoolean(value);
    }

	public object GetHeldObject()
	{
		return source;
	}

    public virtual void Bind(object source)
    {
        this.source = source;
        if (this.source == null)
        {
            this.data = null;
        }
        else
        {
            this.data = (this.source as Dictionary<string, object>);
        }
    }

    public void InvokeForEachCommaSegment(string key, Action<string> callback)
    {
        string[] array = null;
        string text = this.ReadValue<string>(key);
        if (!string.IsNullOrEmpty(text))
        {
            array = text.Split(new char[]
            {
                ','
            }, StringSplitOptions.RemoveEmptyEntries);
        }
        if (array != null && array.Length != 0)
        {
            foreach (string obj in array)
            {
                callback(obj);
            }
        }
    }

    /// <summary>
    /// Splitting with StringSplitOptions.None keeps empty pieces, but they fail uint.TryParse and
    /// are skipped. The starting value 1 is always overwritten by TryParse, which yields 0 on
    /// failure.
    /// </summary>
    public List<uint> ParseUIntsSplitByte(string key)
    {
        List<uint> list = new List<uint>();
        string text = this.ReadValue<string>(key);
        if (!string.IsNullOrEmpty(text))
        {
            string[] array = text.Split(new char[]
            {
                '\uFFFA'
            }, StringSplitOptions.None);
            foreach (string text2 in array)
            {
                uint item = 1u;
                if (uint.TryParse(text2, out item))
                {
                    list.Add(item);
                }
            }
        }
        return list;
    }

	/// <summary>
	/// Adds the offset to every segment that parses as an int and silently skips the rest, so
	/// "3,x,5" with offset 10 gives 13 and 15.
	/// </summary>
	public List<int> ParseOffsetIntsComma(string key, int offset = 0)
	{
        List<int> results = new List<int>();
        this.InvokeForEachCommaSegment(key, delegate(string segment)
        {
            int num = 0;
            if (int.TryParse(segment, out num))
            {
                results.Add(num + offset);
            }
        });
        return results;
	}

    /// <summary>
    /// Same body as Bind: it stores the source and rebuilds the dictionary view, nulling it for a
    /// null or non-dictionary source.
    /// </summary>
    public virtual void HCDOAAOEFCI(object source)
    {
        this.source = source;
        if (this.source == null)
        {
            this.data = null;
        }
        else
        {
            this.data = (this.source as Dictionary<string, object>);
        }
    }

    /// <summary>
    /// A segment becomes true only when it equals this exact text; every other non-empty comma
    /// segment becomes false.
    /// </summary>
    public List<bool> ParseFlagsComma(string key)
    {
        List<bool> results = new List<bool>();
        this.InvokeForEachCommaSegment(key, delegate(string segment)
        {
            bool item = segment == "option/updateOptionSetting";
            results.Add(item);
        });
        return results;
    }

    /// <summary>
    /// Like ParseUIntsSplitByte, but it splits on a different character and removes empty pieces
    /// before parsing.
    /// </summary>
    public List<uint> ParseUIntsSplitHigh(string key)
    {
        List<uint> list = new List<uint>();
        string text = this.ReadValue<string>(key);
        if (!string.IsNullOrEmpty(text))
        {
            string[] array = text.Split(new char[]
            {
                '\uFF80'
            }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string text2 in array)
            {
                uint item = 1u;
                if (uint.TryParse(text2, out item))
                {
                    list.Add(item);
                }
            }
        }
        return list;
    }

    public bool IsSelected(string key)
    {
        byte value = this.ReadValue<byte>(key);
        return Convert.ToBoolean(value);
    }

	public object GetPayload()
	{
		return source;
	}

    public virtual void ApplySource(object source)
    {
        this.source = source;
        if (this.source == null)
        {
            this.data = null;
        }
        else
        {
            this.data = (this.source as Dictionary<string, object>);
        }
    }

	public object GetContents()
	{
		return source;
	}

	public bool HasKeyOrNull(string key)
	{
        return this.data == null || this.data.ContainsKey(key);
	}

	/// <summary>
	/// Exposes the same stored source object as the Get... accessors.
	/// </summary>
	public object Value
	{
		get
		{
			return source;
		}
	}

	/// <summary>
	/// Always returns an empty string, whatever is bound.
	/// </summary>
	public override string ToString()
	{
		return string.Empty;
	}

    public virtual string GetDescription()
    {
        return string.Empty;
    }

	public SettingsReader()
	{
	}

    /// <summary>
    /// Whatever the name says, this splits on commas through InvokeForEachCommaSegment. Only
    /// segments matching the given text exactly become true.
    /// </summary>
    public List<bool> ParseFlagsDot(string key)
    {
        List<bool> results = new List<bool>();
        this.InvokeForEachCommaSegment(key, delegate(string segment)
        {
            bool item = segment == "battlemenu_ereainfo_reward";
            results.Add(item);
        });
        return results;
    }

	/// <summary>
	/// Splits on the DEL control character and keeps only pieces that parse as uint; unparsable
	/// pieces are dropped rather than stored as zero.
	/// </summary>
	public List<uint> ParseUIntsSplitDelete(string key)
	{
        List<uint> results = new List<uint>();
        string text = this.ReadValue<string>(key);
        if (!string.IsNullOrEmpty(text))
        {
            string[] array = text.Split(new char[]
            {
                '\u007f'
            }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string text2 in array)
            {
                uint item = 1u;
                if (uint.TryParse(text2, out item))
                {
                    results.Add(item);
                }
            }
        }
        return results;
	}

	/// <summary>
	/// The presence check comes first, so ParamReader.GetValue is only reached with a non-null
	/// dictionary and an existing key. Otherwise the result is default(T): 0 for numbers, null for
	/// strings and lists.
	/// </summary>
	public T ReadValue<T>(string key)
	{
        if (this.IsKeyPresent(key))
        {
            return ParamReader.GetValue<T>(this.data, key, default(T));
        }
        return default(T);
	}

	public bool IsMarked(string key)
	{
        byte value = this.ReadValue<byte>(key);
        return Convert.ToBoolean(value);
	}

    public virtual void ResetSource(object source)
    {
        this.source = source;
        if (this.source == null)
        {
            this.data = null;
        }
        else
        {
            this.data = (this.source as Dictionary<string, object>);
        }
    }

	public bool HasKeyNonNull(string key)
	{
        return this.data != null && this.data.ContainsKey(key);
	}

    /// <summary>
    /// Like ContainsKeyTernary, this reads the dictionary directly, so a dictionary must be bound
    /// before it is called.
    /// </summary>
    protected bool LacksKey(string key)
    {
        return !this.data.ContainsKey(key);
    }

	/// <summary>
	/// Gives the same result as HasKeyOrUnset: true when unbound, otherwise true only if the key
	/// exists.
	/// </summary>
	public bool KeyAbsentOrPresent(string key)
	{
        return this.data == null || this.data.ContainsKey(key);
	}

    /// <summary>
    /// Skips segments that do not parse as uint, such as negative numbers, so "7,-1,8" gives 7 and
    /// 8.
    /// </summary>
    public List<uint> ParseUIntsComma(string key)
    {
        List<uint> list = new List<uint>();
        string text = this.ReadValue<string>(key);
        if (!string.IsNullOrEmpty(text))
        {
            string[] array = text.Split(new char[]
            {
                ','
            }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string text2 in array)
            {
                uint item = 0u;
                if (uint.TryParse(text2, out item))
                {
                    list.Add(item);
                }
            }
        }
        return list;
    }

	/// <summary>
	/// Another copy of the unbound-or-present test; callers cannot tell from it whether a
	/// dictionary is bound at all.
	/// </summary>
	public bool PresentOrUnset(string key)
	{
        return this.data == null || this.data.ContainsKey(key);
	}

	public bool IsPublic(string key)
	{
        byte value = this.ReadValue<byte>(key);
        return Convert.ToBoolean(value);
	}

    /// <summary>
    /// Follows the byte-flag rule, so a missing key reads as not required.
    /// </summary>
    public bool IsRequired(string key)
    {
        byte value = this.ReadValue<byte>(key);
        return Convert.ToBoolean(value);
    }
}
