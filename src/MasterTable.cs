using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Base of the master tables (mst_*). A table is a JSON array of records; the row class T derives
/// from MasterTable&lt;T&gt;, reads one record in its constructor (Bind binds the record,
/// ReadField&lt;V&gt;(key) reads a field) and fills the table in ParseRows, keyed by its id as
/// text. GetTablePath gives the table file's path under the master folder ("card/" + name ...).
/// One instance per row type (Table) holds the loaded rows (RowsById); the static calls
/// load, look up and release it.
///
/// Files: the downloaded master folder (download/master/{path}.json) first, else the text asset
/// master/{path} that ships with the game.
/// </summary>
public class MasterTable<T> : SettingsReader where T : MasterTable<T>
{
	private static T s_Instance;
	private static bool s_Loaded;

	/// <summary>The rows of the table, keyed by id text.</summary>
	public Dictionary<string, T> RowsById = new Dictionary<string, T>();

	/// <summary>The table's holder, created on first use.</summary>
	public static T Table
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = (T)Activator.CreateInstance(typeof(T), true);
			}
			return s_Instance;
		}
	}

	/// <summary>The row whose record Bind bound last (rows are read one at a time).</summary>
	[ThreadStatic]
	private static MasterTable<T> s_Reading;

	public override void Bind(object source)
	{
		base.Bind(source);
		s_Reading = this;
	}

	/// <summary>Reads one field of the record that Bind bound last.</summary>
	protected static V ReadField<V>(string key)
	{
		return s_Reading != null ? s_Reading.ReadValue<V>(key) : default(V);
	}

	/// <summary>Fills RowsById from the table's JSON text; false when the text is no table.</summary>
	protected virtual bool ParseRows(string json)
	{
		return false;
	}

	/// <summary>Path of the table file under the master folder.</summary>
	protected virtual string GetTablePath(string fileName)
	{
		return fileName;
	}

	private static string GetFilePath(string fileName)
	{
		return Path.Combine(NumberFormatter.GetDownloadDirectory(), "master", Table.GetTablePath(fileName) + ".json");
	}

	public static bool IsFileExist(string fileName)
	{
		return FileUtility.FileExists(GetFilePath(fileName))
			|| Resources.Load<TextAsset>("master/" + Table.GetTablePath(fileName)) != null;
	}

	/// <summary>
	/// Loads the table kind from fileName, on a worker thread when useThread is set; onLoaded runs
	/// when the rows are in. A missing or broken file leaves the table empty (logged) but loaded,
	/// so the waiting loaders go on.
	/// </summary>
	public static void Load(MasterLoadManager.MasterKind kind, string fileName, bool useThread, Action onLoaded)
	{
		T table = Table;
		table.RowsById.Clear();
		s_Loaded = false;
		string path = GetFilePath(fileName);
		if (FileUtility.FileExists(path))
		{
			string json = null;
			FileUtility.ReadTextFile(path,
				reader => { json = reader.ReadAllText(); },
				error => { Debug.LogError(kind + ": cannot read " + path + " (" + error + ")"); },
				() => { Parse(kind, json, onLoaded); },
				useThread);
			return;
		}
		TextAsset asset = Resources.Load<TextAsset>("master/" + table.GetTablePath(fileName));
		if (asset == null)
		{
			Debug.LogError(kind + ": no master file " + fileName);
		}
		Parse(kind, asset != null ? asset.text : null, onLoaded);
	}

	private static void Parse(MasterLoadManager.MasterKind kind, string json, Action onLoaded)
	{
		if (!string.IsNullOrEmpty(json))
		{
			try
			{
				if (!Table.ParseRows(json))
				{
					Debug.LogError(kind + ": not a master table");
				}
			}
			catch (Exception ex)
			{
				Debug.LogError(kind + ": " + ex.Message);
			}
		}
		s_Loaded = true;
		if (onLoaded != null)
		{
			onLoaded();
		}
	}

	public static void LFIGBJINFNG(MasterLoadManager.MasterKind kind, string fileName, bool useThread, Action onLoaded)
	{
		Load(kind, fileName, useThread, onLoaded);
	}

	public static bool IsLoaded()
	{
		return s_Loaded;
	}

	public static bool KPGCOJNPAJD()
	{
		return s_Loaded;
	}

	/// <summary>Drops the rows; the table has to be loaded again before use.</summary>
	public static void Release()
	{
		if (s_Instance != null)
		{
			s_Instance.RowsById.Clear();
		}
		s_Loaded = false;
	}

	/// <summary>The row with id text key, or null.</summary>
	public static T Get(string key)
	{
		T row;
		if (key != null && Table.RowsById.TryGetValue(key, out row))
		{
			return row;
		}
		return null;
	}
	public static T Find(string key) { return Get(key); }
	public static T FindById(string key) { return Get(key); }
	public static T FindWithIndex(string key) { return Get(key); }
	public static T GetData(string key) { return Get(key); }
	public static T GetDataFromId(string key) { return Get(key); }
	public static T GetByKey(string key) { return Get(key); }
	public static T GetById(string key) { return Get(key); }

	/// <summary>All rows, in the table's order.</summary>
	public static List<T> GetList()
	{
		return new List<T>(Table.RowsById.Values);
	}

	public static T[] GetArray()
	{
		return GetList().ToArray();
	}
}
