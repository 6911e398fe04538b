/*
 * Turns story master data, supplied as JSON array text, into StoryMasterRecord rows stored in the
 * inherited RowsById lookup. Each array element goes to the object constructor, which binds it and
 * then reads each column by name, splitting the army and person columns on commas. The load
 * methods differ only in starting index, return value and which accessor supplies the key. Path
 * and key helpers prepend fixed text to their argument. The many accessors return the privately
 * set properties, some directly and some through other accessors.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;
/// <summary>
/// One row of story master data, keyed in the shared lookup RowsById by EventStoryId as a
/// decimal string.
/// </summary>
public class StoryMasterRecord : MasterTable<StoryMasterRecord> {
	public uint			EventStoryId	{get; private set;}
	public int 			StoryTypeId{get; private set;}
	public uint			EventId	{get; private set;}
	public string 			EventName{get; private set;}

	public uint  			SceneId	{get; private set;}
	public string 			StoryTitle	{get; private set;}
	public bool			StartFlag	{get; private set;}
	public bool			EndFlag	{get; private set;}

	/// <summary>
	/// Set to a new list by the JSON constructor, but left null by the parameterless one, so code
	/// that builds rows that way must not assume a list is present.
	/// </summary>
	public List<string>	AppearArmys	{get; private set;}
	public List<string>	AppearPersons	{get; private set;}		
	public string			StoryScriptName	{get; private set;}

	/// <summary>
	/// Creates a row with every property at its default; the loaders never use this.
	/// </summary>
	public StoryMasterRecord(){}

	public StoryMasterRecord(object json)
	{
		// Bind must run first; the ReadField reads below come after it.
		Bind(json);
		AppearArmys = new List<string>();
		AppearPersons = new List<string>();

		EventStoryId= (uint)ReadField<uint>("mst_event_story_id");
		StoryTypeId=(int) ReadField<int>("mst_story_type_id");
		EventId= (uint)ReadField<uint>("event_id");
		EventName = ReadField<string>("event_name");
		SceneId= (uint)ReadField<uint>("scene_id");
		StoryTitle = ReadField<string>("story_title");
		StartFlag = ReadField<bool>("start_flag");
		EndFlag = ReadField<bool>("end_flag");
		// Split keeps empty pieces, so "a,,b" gives three entries with an empty middle one, and an
		// empty column gives a single empty string rather than an empty list.
		AppearArmys.AddRange(ReadField<string>("Appear_armys").Split(','));
		AppearPersons.AddRange(ReadField<string>("Appear_persons").Split(','));
		StoryScriptName	= ReadField<string>("story_script_name");
	}
	
	protected override bool ParseRows(string FCJHKPMMEMB)
	{
		// The cast requires the text's top level to be a JSON array; any other shape makes the
		// cast throw.
		List<object> json = (List<object>)Json.Deserialize(FCJHKPMMEMB);
		
		for(int i=0; i<json.Count; ++i)
		{
			object record = json[i];
			var obj = new StoryMasterRecord(record);
			// The key is the decimal form of the ID, so ID 1001 is stored under "1001", matching
			// the lookup described on the class.
			RowsById.Add(obj.EventStoryId.ToString(), obj);
		}
		
		return true;
	}
	
	/// <summary>
	/// Loads every element exactly as ParseRows does but returns false afterwards.
	/// </summary>
	protected virtual bool LoadEntriesOnce(string FCJHKPMMEMB)
	{
		List<object> json = (List<object>)Json.Deserialize(FCJHKPMMEMB);

		for(int i=0; i<json.Count; i+=1)
		{
			object record = json[i];
			var obj = new StoryMasterRecord(record);
			RowsById.Add(obj.EventStoryId.ToString(), obj);
		}
		
		return false;
	}


	protected virtual bool LoadEntriesSkippingHeader(string FCJHKPMMEMB)
	{
		List<object> json = (List<object>)Json.Deserialize(FCJHKPMMEMB);
		
		// Starts at index 1, so the first array element is never loaded: an array of three
		// elements adds two rows, and one of one element adds none.
		for(int i=1; i<json.Count; ++i)
		{
			object record = json[i];
			var obj = new StoryMasterRecord(record);
			// ReadEventStoryId returns EventStoryId, so these keys match the ones ParseRows
			// builds.
			RowsById.Add(obj.ReadEventStoryId().ToString(), obj);
		}
		
		return true;
	}

	/// <summary>
	/// Same loop and keys as ParseRows, reaching the ID through ReadEventStoryId.
	/// </summary>
	protected virtual bool LoadEntriesByIdOnce(string FCJHKPMMEMB)
	{
		List<object> json = (List<object>)Json.Deserialize(FCJHKPMMEMB);
		
		for(int i=0; i<json.Count; i+=1)
		{
			object record = json[i];
			var obj = new StoryMasterRecord(record);
			RowsById.Add(obj.ReadEventStoryId().ToString(), obj);
		}
		
		return true;
	}
	protected override string GetTablePath(string OMBIPHBFINP)
	{
		// For the argument "abc" this gives "story/abc".
		return "story/" + OMBIPHBFINP;
	}

	protected virtual string BuildCardThumbnailPath(string OMBIPHBFINP)
	{
		// For the argument "12" this gives "card_btl_thum/ca_btl_thum_12".
		return "card_btl_thum/ca_btl_thum_" + OMBIPHBFINP;
	}

	
	protected virtual string BuildStoryTypeKey(string OMBIPHBFINP)
	{
		// Plain concatenation with no separator: "3" gives "storyType3".
		return "storyType" + OMBIPHBFINP;
	}
	protected virtual string BuildTakeoverPopupTitleKey(string OMBIPHBFINP)
	{
		return "data_takeover_popup_title" + OMBIPHBFINP;
	}

	protected virtual string BuildSkinshipPointKey(string OMBIPHBFINP)
	{
		// The suffix follows the fixed "1" directly, so "2" gives "skinshipPoint12".
		return "skinshipPoint1" + OMBIPHBFINP;
	}

	public bool QueryEndFlag() {
		return EndFlag;
	}
	public uint FetchSceneId() {
		// Reaches SceneId through GetSceneId; the result matches PeekSceneId and ReadSceneId.
		return GetSceneId();
	}
	public uint ReadEventIdField() {
		return GetEventIdField();
	}
	public bool GetStartFlagValue() {
		return GetStartFlag();
	}
	public bool ReadStartFlag() {
		return GetStartFlag();
	}
	public uint ReadEventStoryIdField() {
		return ReadEventStoryId();
	}
	public string ReadStoryTitle() {
		return PeekStoryTitle();
	}
	public bool LoadEndFlag() {
		return CheckEndFlag();
	}
	public uint PeekEventId() {
		// Passes through ProbeEventId to EventId; GetEventId in turn goes through this method.
		return ProbeEventId();
	}
	public bool ProbeEndFlag() {
		return ReadEndFlag();
	}
	public bool GetStartFlag() {
		return StartFlag;
	}
	public bool TestEndFlag() {
		return ReadEndFlag();
	}
	public bool GetEndFlag() {
		// ProbeEndFlag, TestEndFlag and this method all return EndFlag via ReadEndFlag.
		return ReadEndFlag();
	}
	public uint GetEventId() {
		return PeekEventId();
	}
	public string GetStoryScriptName() {
		return StoryScriptName;
	}
	public System.Collections.Generic.List<string> GetAppearArmys() {
		// Returns the record's own list rather than a copy, so changes a caller makes show up in
		// this row and in every other getter for the same list.
		return AppearArmys;
	}
	public uint GetSceneId() {
		return SceneId;
	}
	public uint GetEventStoryId() {
		return EventStoryId;
	}
	public string GetScriptName() {
		return StoryScriptName;
	}
	public string GetEventName() {
		return EventName;
	}
	public string ReadStoryScriptName() {
		return StoryScriptName;
	}
	public string GetStoryTitle() {
		return StoryTitle;
	}
	public bool IsStartFlagSet() {
		return StartFlag;
	}
	public bool CheckEndFlag() {
		return EndFlag;
	}
	public uint ReadEventId() {
		return EventId;
	}
	public string FetchStoryScriptName() {
		return StoryScriptName;
	}
	public string LookupStoryScriptName() {
		return StoryScriptName;
	}
	public string ExtractEventName() {
		return EventName;
	}
	public int GetStoryTypeId() {
		return StoryTypeId;
	}
	public uint ReadEventStoryId() {
		return EventStoryId;
	}
	public bool ReadEndFlag() {
		return EndFlag;
	}
	public int ReadStoryTypeId() {
		return StoryTypeId;
	}
	public int FetchStoryTypeId() {
		return StoryTypeId;
	}
	public string ReadEventName() {
		return EventName;
	}
	public string GetScriptNameRaw() {
		return StoryScriptName;
	}
	public int ReadStoryTypeIdField() {
		return StoryTypeId;
	}
	public int PeekStoryTypeId() {
		return StoryTypeId;
	}
	public string FetchEventName() {
		return EventName;
	}
	public string PeekStoryTitle() {
		return StoryTitle;
	}
	public uint PeekSceneId() {
		return SceneId;
	}
	public uint ProbeEventId() {
		return EventId;
	}
	public string FetchStoryTitle() {
		return StoryTitle;
	}
	public uint ReadSceneId() {
		return SceneId;
	}
	public string GetEventNameValue() {
		return EventName;
	}
	/// <summary>
	/// Returns the same list instance as ReadAppearPersons and LoadAppearPersons.
	/// </summary>
	public System.Collections.Generic.List<string> GetAppearPersons() {
		return AppearPersons;
	}
	public string GetStoryTitleValue() {
		return StoryTitle;
	}
	public System.Collections.Generic.List<string> ReadAppearArmys() {
		return AppearArmys;
	}
	public System.Collections.Generic.List<string> ReadAppearPersons() {
		return AppearPersons;
	}
	public string ReadScriptNameField() {
		return StoryScriptName;
	}
	public uint FetchEventId() {
		return EventId;
	}
	public uint GetEventIdField() {
		return EventId;
	}
	public uint GetSceneIdField() {
		return SceneId;
	}
	public uint ReadSceneIdField() {
		return SceneId;
	}
	public int LoadStoryTypeId() {
		return StoryTypeId;
	}
	public string LoadStoryScriptName() {
		return StoryScriptName;
	}
	public System.Collections.Generic.List<string> LoadAppearPersons() {
		return AppearPersons;
	}
	public int LoadStoryTypeIdRaw() {
		// Returns StoryTypeId unchanged, the same as the other story type getters.
		return StoryTypeId;
	}

}
