/*
 * Holds an id, a name and a path for one asset as plain mutable data with no validation. Each
 * field is reached through its property and through several method aliases that read or assign
 * that same field directly, so a change made through any of them is seen by all the others.
 */
using System.Diagnostics;

public class AssetEntry
{
  /// <summary>
  /// The backing fields are hidden from debugger variable windows, so a debugger shows each value
  /// once, under its property.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private ulong id;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private string name;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private string path;

  public ulong Id
  {
    get
    {
      return this.id;
    }
    set
    {
      this.id = value;
    }
  }

  public string Name
  {
    get
    {
      return this.name;
    }
    set
    {
      this.name = value;
    }
  }

  public string Path
  {
    get
    {
      return this.path;
    }
    set
    {
      this.path = value;
    }
  }

  /// <summary>
  /// Leaves id at zero and name and path null until they are set.
  /// </summary>
  public AssetEntry()
  {
  }

  /// <summary>
  /// Path defaults to null, so a two-argument call gives an entry with no path; name may also be
  /// null because nothing checks it.
  /// </summary>
  public AssetEntry(ulong id, string name, string path = null)
  {
    this.Id = id;
    this.Name = name;
    this.Path = path;
  }

  /// <summary>
  /// The setter aliases write the field directly and behave like the matching property setter; none
  /// of them rejects any value.
  /// </summary>
  public void SetId(ulong value)
  {
    this.id = value;
  }

  public void ResetId(ulong value)
  {
    this.id = value;
  }

  public void StoreId(ulong value)
  {
    this.id = value;
  }

  public ulong GetId()
  {
    return this.id;
  }

  public ulong PeekId()
  {
    return this.id;
  }

  public ulong QueryId()
  {
    return this.id;
  }

  public ulong ReadId()
  {
    return this.id;
  }

  public ulong ReturnId()
  {
    return this.id;
  }

  public ulong ViewId()
  {
    return this.id;
  }

  public string GetName()
  {
    return this.name;
  }

  public string ReadName()
  {
    return this.name;
  }

  public string FetchName()
  {
    return this.name;
  }

  public string LoadName()
  {
    return this.name;
  }

  public string CachedName()
  {
    return this.name;
  }

  public string PeekName()
  {
    return this.name;
  }

  public string QueryName()
  {
    return this.name;
  }

  public string ReturnName()
  {
    return this.name;
  }

  public void SetName(string value)
  {
    this.name = value;
  }

  public void ApplyName(string value)
  {
    this.name = value;
  }

  public void WriteName(string value)
  {
    this.name = value;
  }

  public void StoreName(string value)
  {
    this.name = value;
  }

  public void ModifyName(string value)
  {
    this.name = value;
  }

  public void UpdateName(string value)
  {
    this.name = value;
  }

  public string GetPath()
  {
    return this.path;
  }

  public string ReadPath()
  {
    return this.path;
  }

  public string FetchPath()
  {
    return this.path;
  }

  public string ReturnPath()
  {
    return this.path;
  }

  public string ExposePath()
  {
    return this.path;
  }

  public string ViewPath()
  {
    return this.path;
  }

  public string ShowPath()
  {
    return this.path;
  }

  public void SetPath(string value)
  {
    this.path = value;
  }

  public void StorePath(string value)
  {
    this.path = value;
  }

  public void ModifyPath(string value)
  {
    this.path = value;
  }

  public void UpdatePath(string value)
  {
    this.path = value;
  }
}
