/*
 * Keeps one list of InfoRecord objects and refills it from a source object. Each load method first
 * passes the source to a base-class call, then reads a list under a fixed key with ReadObjectList
 * and stores it in the single items field. Whichever load ran last decides the contents. All the
 * read methods return that same field, and all the setters overwrite it.
 */
using System.Collections.Generic;

public class InfoListModel : SettingsReader
{
	/// <summary>
	/// Every load, read and set method in this class shares this one field; nothing here keeps
	/// earlier lists.
	/// </summary>
	private List<InfoRecord> items;

	public List<InfoRecord> Items
	{
		get
		{
			return items;
		}
		set
		{
			items = value;
		}
	}

	public virtual void LoadCharaAge(object source)
	{
		base.Bind(source);
		// This calls base.Bind rather than this class's Bind override, so it reads only
		// "chara_age" and not "infoList". Every ReadObjectList call here passes null as its second
		// argument.
		SetNumericItems(this.ReadObjectList<InfoRecord>("chara_age", null));
	}

	public virtual void LoadToonMaterial(object source)
	{
		base.UpdateSource(source);
		this.SetMaterialItems(this.ReadObjectList<InfoRecord>("Custom/ToonCharacter Lit", null));
	}

	public virtual void LoadLineBreaks(object source)
	{
		base.UpdateSource(source);
		Items = this.ReadObjectList<InfoRecord>("\n", null);
	}

	public virtual void LoadRightButtonUrl(object source)
	{
		base.SetSource(source);
		this.SetMaterialItems(this.ReadObjectList<InfoRecord>("rightBtnUrl", null));
	}

	public virtual void LoadMode(object source)
	{
		base.ApplySource(source);
		this.SetModeItems(this.ReadObjectList<InfoRecord>("mode", null));
	}

	/// <summary>
	/// The base binding runs first, so ReadObjectList sees the new source when it reads the
	/// "infoList" key.
	/// </summary>
	public override void Bind(object source)
	{
		base.Bind(source);
		Items = this.ReadObjectList<InfoRecord>("infoList", null);
	}

	public virtual void LoadNumberFormat(object source)
	{
		base.ResetSource(source);
		this.SetNumericItems(this.ReadObjectList<InfoRecord>("#,0", null));
	}

	public virtual void LoadContinueLabel(object source)
	{
		base.HCDOAAOEFCI(source);
		this.SetModeItems(this.ReadObjectList<InfoRecord>("- コンティニュー", null));
	}

	public virtual void LoadSendCommand(object source)
	{
		base.ApplySource(source);
		this.SetSendItems(this.ReadObjectList<InfoRecord>("send", null));
	}

	public virtual void LoadBvPrefix(object source)
	{
		base.UpdateSource(source);
		this.SetPrefixItems(this.ReadObjectList<InfoRecord>("bv_", null));
	}

	public InfoListModel()
	{
		Items = new List<InfoRecord>();
	}

	/// <summary>
	/// LoadNumberFormat, LoadUserId and LoadAllPoints call base.ResetSource, so they skip this
	/// override and never read "push_text".
	/// </summary>
	public override void ResetSource(object source)
	{
		base.SetSource(source);
		this.SetPushTextItems(this.ReadObjectList<InfoRecord>("push_text", null));
	}

	public virtual void LoadUserId(object source)
	{
		base.ResetSource(source);
		Items = this.ReadObjectList<InfoRecord>("userID", null);
	}

	public virtual void LoadAllPoints(object source)
	{
		base.ResetSource(source);
		this.SetNumericItems(this.ReadObjectList<InfoRecord>("allPoint", null));
	}

	/// <summary>
	/// Unlike the parameterless constructor, this one does not assign Items here.
	/// </summary>
	public InfoListModel(object parent) : base(parent)
	{
	}

	/// <summary>
	/// ReadItems, FetchItems, ListItems and CollectItems all return the stored reference itself, so
	/// a caller that edits the list changes the model's contents.
	/// </summary>
	public List<InfoRecord> ReadItems()
	{
		return items;
	}

	public List<InfoRecord> FetchItems()
	{
		return items;
	}

	public List<InfoRecord> ListItems()
	{
		return items;
	}

	public List<InfoRecord> CollectItems()
	{
		return items;
	}

	/// <summary>
	/// Each setter stores the given reference as is, with no null check, and replaces whatever list
	/// the last load left.
	/// </summary>
	public void SetModeItems(List<InfoRecord> value)
	{
		items = value;
	}

	public void SetSendItems(List<InfoRecord> value)
	{
		items = value;
	}

	public void SetLabelItems(List<InfoRecord> value)
	{
		items = value;
	}

	public void SetNumericItems(List<InfoRecord> value)
	{
		items = value;
	}

	public void SetPrefixItems(List<InfoRecord> value)
	{
		items = value;
	}

	public void SetFallbackItems(List<InfoRecord> value)
	{
		items = value;
	}

	public void SetCachedItems(List<InfoRecord> value)
	{
		items = value;
	}

	public void SetSourceItems(List<InfoRecord> value)
	{
		items = value;
	}

	public void SetBackupItems(List<InfoRecord> value)
	{
		items = value;
	}

	public void SetPushTextItems(List<InfoRecord> value)
	{
		items = value;
	}

	public void SetMaterialItems(List<InfoRecord> value)
	{
		items = value;
	}
}
