/*
 * Loads, checks and releases the game's master data tables as one set, through four static methods
 * that each act on the same seventeen MasterTable<T> types in the same order. DataIsFileExist
 * checks each table's file by name, DataAllLoad starts loading each table from that file,
 * IsDataLoadComplete reports whether every table is loaded, and DataAllRelease frees them. The
 * class keeps no fields, so any loaded data is held by MasterTable<T>, and the methods can be
 * called without an instance on a GameObject.
 */
using UnityEngine;

public class MasterLoadManager : MonoBehaviour
{
    //--------------------------------

    public enum MasterKind {

		/// <summary>
		/// Values are implicit and follow declaration order, from eCardLevel = 0 to eDlTxt = 18, so
		/// inserting or reordering members changes the number of every later member.
		/// </summary>
		eCardLevel,
		eCard,
		eCharaMessage,
		eChara,
		eSkill,
		eUnion,
		eUnitskill,
		eItem,
		eUserLevel,
		eAreaMission,
		eArea,
		eMissionrequirement,
		eQuest,
		eReward,
		ePersonalBonus,
		ePersonalStatus,
		ePersonal,
		eMainStory,
		eDlTxt,
	};

	//--------------------------------

    /// <summary>
    /// マスターデータ読み込み
    /// </summary>
	public static void DataAllLoad()
	{
		// Each call pairs a row type with an enum kind and a file name. A table added here must
		// also be added to DataAllRelease, IsDataLoadComplete and DataIsFileExist, or it will
		// never be freed, never be waited for, or never have its file checked.
		MasterTable<CardMaster>.Load(MasterKind.eCard, "mst_card", false, null);
		MasterTable<PersonalInfo>.Load(MasterKind.ePersonal, "mst_personal", false, null);
		MasterTable<PersonalStatusMaster>.Load(MasterKind.ePersonalStatus, "mst_personal_status", false, null);
		MasterTable<PersonalBonus>.Load(MasterKind.ePersonalBonus, "mst_personal_bonus", false, null);
		MasterTable<SkillMaster>.Load(MasterKind.eSkill, "mst_skill", false, null);
		MasterTable<QuestMaster>.Load(MasterKind.eQuest, "mst_quest", false, null);
		MasterTable<QuestAreaMaster>.Load(MasterKind.eArea, "mst_area", false, null);
		MasterTable<AreaMissionMaster>.Load(MasterKind.eAreaMission, "mst_area_mission", false, null);
		MasterTable<MissionRequirement>.Load(MasterKind.eMissionrequirement, "mst_mission_requirement", false, null);
		MasterTable<ItemMaster>.Load(MasterKind.eItem, "mst_item", false, null);
		MasterTable<CharacterMaster>.Load(MasterKind.eChara, "mst_chara", false, null);
		MasterTable<CharaMessage>.Load(MasterKind.eCharaMessage, "mst_chara_message", false, null);
		MasterTable<UnionMaster>.Load(MasterKind.eUnion, "mst_union", false, null);
		MasterTable<UnitSkill>.Load(MasterKind.eUnitskill, "mst_unit_skill", false, null);
		// This call uses a row type, CardData2, whose name differs from its kind and file, so keep
		// all three paired when editing.
		MasterTable<CardData2>.Load(MasterKind.eCardLevel, "mst_card_level", false, null);
		MasterTable<UserLevel>.Load(MasterKind.eUserLevel, "mst_user_level", false, null);
		MasterTable<StoryChapter>.Load(MasterKind.eMainStory, "mst_main_story", false, null);
	}

	/// <summary>
	///  マスターデータ解放
	/// </summary>
	public static void DataAllRelease()
	{
		// Frees the same seventeen tables that DataAllLoad loads, in the same order.
		MasterTable<CardMaster>.Release();
		MasterTable<PersonalInfo>.Release();
		MasterTable<PersonalStatusMaster>.Release();
		MasterTable<PersonalBonus>.Release();
		MasterTable<SkillMaster>.Release();
		MasterTable<QuestMaster>.Release();
		MasterTable<QuestAreaMaster>.Release();
		MasterTable<AreaMissionMaster>.Release();
		MasterTable<MissionRequirement>.Release();
		MasterTable<ItemMaster>.Release();
		MasterTable<CharacterMaster>.Release();
		MasterTable<CharaMessage>.Release();
		MasterTable<UnionMaster>.Release();
		MasterTable<UnitSkill>.Release();
		MasterTable<CardData2>.Release();
		MasterTable<UserLevel>.Release();
		MasterTable<StoryChapter>.Release();
	}

    /// <summary>
    /// データロード完了チェック
    /// </summary>
    /// <returns>true:完了 false:未完了</returns>
    public static bool IsDataLoadComplete()
    {
        // The && chain stops at the first table not yet loaded and returns false, so IsLoaded is
        // not called on the tables after it; the result is true only when all seventeen report
        // loaded.
        return MasterTable<CardMaster>.IsLoaded() && 
			MasterTable<PersonalInfo>.IsLoaded() && 
			MasterTable<PersonalStatusMaster>.IsLoaded() && 
			MasterTable<PersonalBonus>.IsLoaded() && 
			MasterTable<SkillMaster>.IsLoaded() && 
			MasterTable<QuestMaster>.IsLoaded() && 
			MasterTable<QuestAreaMaster>.IsLoaded() && 
			MasterTable<AreaMissionMaster>.IsLoaded() && 
			MasterTable<MissionRequirement>.IsLoaded() && 
			MasterTable<ItemMaster>.IsLoaded() && 
			MasterTable<CharacterMaster>.IsLoaded() && 
			MasterTable<CharaMessage>.IsLoaded() && 
			MasterTable<UnionMaster>.IsLoaded() && 
			MasterTable<UnitSkill>.IsLoaded() && 
			MasterTable<CardData2>.IsLoaded() && 
			MasterTable<UserLevel>.IsLoaded() && 
			MasterTable<StoryChapter>.IsLoaded();
    }

    /// <summary>
    /// マスターデータのファイル存在チェック
    /// </summary>
    /// <returns>true:存在する false:ファイル無し</returns>
    public static bool DataIsFileExist()
	{
		// The file names must match those passed to Load in DataAllLoad; the chain returns false
		// at the first missing file and skips the checks after it.
		return MasterTable<CardMaster>.IsFileExist("mst_card") &&
			MasterTable<PersonalInfo>.IsFileExist("mst_personal") &&
			MasterTable<PersonalStatusMaster>.IsFileExist("mst_personal_status") &&
			MasterTable<PersonalBonus>.IsFileExist("mst_personal_bonus") &&
			MasterTable<SkillMaster>.IsFileExist("mst_skill") &&
			MasterTable<QuestMaster>.IsFileExist("mst_quest") &&
			MasterTable<QuestAreaMaster>.IsFileExist("mst_area") &&
			MasterTable<AreaMissionMaster>.IsFileExist("mst_area_mission") &&
			MasterTable<MissionRequirement>.IsFileExist("mst_mission_requirement") &&
			MasterTable<ItemMaster>.IsFileExist("mst_item") &&
			MasterTable<CharacterMaster>.IsFileExist("mst_chara") &&
			MasterTable<CharaMessage>.IsFileExist("mst_chara_message") &&
			MasterTable<UnionMaster>.IsFileExist("mst_union") &&
			MasterTable<UnitSkill>.IsFileExist("mst_unit_skill") &&
			MasterTable<CardData2>.IsFileExist("mst_card_level") &&
			MasterTable<UserLevel>.IsFileExist("mst_user_level") &&
			MasterTable<StoryChapter>.IsFileExist("mst_main_story");
    }
}
