/*
 * Holds one row of a character message master table: message, character and card ids, a type code,
 * message text, a voice file name, a weight and a start and end time. ParseRows deserializes a
 * JSON array and passes each element to the data constructor, which binds that element and then
 * reads every column by name. Each built row goes into RowsById under its message id. The Read
 * methods return stored fields unchanged, so none of them change any state.
 */
using System;
using System.Collections.Generic;
using MiniJSON;

public class CharaMessage : MasterTable<CharaMessage>
{
	/// <summary>
	/// Members after an explicit value count up from it, so EVOLUTION is 2, BATTLE_HEAL_THANK is 14
	/// and TITLE_CALL is 15; codes 3 to 12 have no name here.
	/// </summary>
	public enum MessageTrigger
	{
		GACHA = 1,
		EVOLUTION,
		BATTLE_HEAL_REQUEST = 13,
		BATTLE_HEAL_THANK,
		TITLE_CALL
	}

	/// <summary>
	/// ParseRows turns this value into the row's key in RowsById.
	/// </summary>
	private uint messageId;

	private uint charaId;

	private uint cardId;

	private int messageType;

	private string message;

	private string voiceFileName;

	private int weight;

	private DateTime startTime;

	private DateTime endTime;

	public uint MessageId
	{
		get
		{
			return messageId;
		}
		private set
		{
			messageId = value;
		}
	}

	public uint CharaId
	{
		get
		{
			return charaId;
		}
		private set
		{
			charaId = value;
		}
	}

	public uint CardId
	{
		get
		{
			return cardId;
		}
		private set
		{
			cardId = value;
		}
	}

	public int MessageType
	{
		get
		{
			return messageType;
		}
		private set
		{
			messageType = value;
		}
	}

	public string Message
	{
		get
		{
			return message;
		}
		private set
		{
			message = value;
		}
	}

	public string VoiceFileName
	{
		get
		{
			return voiceFileName;
		}
		private set
		{
			voiceFileName = value;
		}
	}

	public int Weight
	{
		get
		{
			return weight;
		}
		private set
		{
			weight = value;
		}
	}

	public DateTime StartTime
	{
		get
		{
			return startTime;
		}
		private set
		{
			startTime = value;
		}
	}

	public DateTime EndTime
	{
		get
		{
			return endTime;
		}
		private set
		{
			endTime = value;
		}
	}

	/// <summary>
	/// Builds an empty row: ids, type and weight are zero, strings are empty rather than null, and
	/// both times are default(DateTime), which is DateTime.MinValue.
	/// </summary>
	public CharaMessage()
	{
		MessageId = 0u;
		CharaId = 0u;
		CardId = 0u;
		MessageType = 0;
		Message = string.Empty;
		VoiceFileName = string.Empty;
		Weight = 0;
		StartTime = default(DateTime);
		EndTime = default(DateTime);
	}

	public CharaMessage(object data)
	{
		// ReadField is given only a column name, so the row it reads comes from this Bind call,
		// which must stay before the reads.
		Bind(data);
		MessageId = MasterTable<CharaMessage>.ReadField<uint>("mst_chara_message_id");
		CharaId = MasterTable<CharaMessage>.ReadField<uint>("mst_chara_id");
		CardId = MasterTable<CharaMessage>.ReadField<uint>("mst_card_id");
		MessageType = MasterTable<CharaMessage>.ReadField<int>("chara_message_type");
		Message = MasterTable<CharaMessage>.ReadField<string>("chara_message");
		VoiceFileName = MasterTable<CharaMessage>.ReadField<string>("chara_voice_file_name");
		Weight = MasterTable<CharaMessage>.ReadField<int>("chara_message_weight");
		// StartTime and EndTime are read as DateTime values straight from their columns; nothing
		// here compares them or checks their order.
		StartTime = MasterTable<CharaMessage>.ReadField<DateTime>("message_start_time");
		EndTime = MasterTable<CharaMessage>.ReadField<DateTime>("message_end_time");
	}

	/// <summary>
	/// This Read method and the ones below each return one field unchanged, the same value as the
	/// matching property getter.
	/// </summary>
	public uint ReadMessageIdValue()
	{
		return messageId;
	}

	public uint ReadMessageIdAlt()
	{
		return messageId;
	}

	public uint ReadMessageIdOther()
	{
		return messageId;
	}

	public uint ReadMessageIdFourth()
	{
		return messageId;
	}

	public uint ReadMessageIdFifth()
	{
		return messageId;
	}

	public uint ReadCardIdOther()
	{
		return cardId;
	}

	public uint ReadCharaIdValue()
	{
		return charaId;
	}

	public uint ReadCharaIdOther()
	{
		return charaId;
	}

	public uint ReadCardIdValue()
	{
		return cardId;
	}

	public uint ReadCardIdAlt()
	{
		return cardId;
	}

	public uint ReadCardIdPlain()
	{
		return cardId;
	}

	public uint ReadCardIdThird()
	{
		return cardId;
	}

	public uint ReadCardIdFourth()
	{
		return cardId;
	}

	public int ReadMessageTypeCode()
	{
		return messageType;
	}

	public int ReadMessageTypeAlt()
	{
		return messageType;
	}

	public int ReadMessageTypeThird()
	{
		return messageType;
	}

	public int ReadMessageTypeFourth()
	{
		return messageType;
	}

	public int ReadMessageTypeFifth()
	{
		return messageType;
	}

	public int ReadMessageTypeSixth()
	{
		return messageType;
	}

	public string ReadMessageTextValue()
	{
		return message;
	}

	public string ReadMessageTextAlt()
	{
		return message;
	}

	public string ReadMessageTextPlain()
	{
		return message;
	}

	public string ReadMessageTextOther()
	{
		return message;
	}

	public string ReadMessageTextFourth()
	{
		return message;
	}

	public string ReadVoiceFileName()
	{
		return voiceFileName;
	}

	public string ReadVoiceFileNameFourth()
	{
		return voiceFileName;
	}

	public string ReadVoiceFileNameFifth()
	{
		return voiceFileName;
	}

	public string ReadVoiceFileNameAlt()
	{
		return voiceFileName;
	}

	public string ReadVoiceFileNameOther()
	{
		return voiceFileName;
	}

	public string ReadVoiceFileNameThird()
	{
		return voiceFileName;
	}

	public int ReadWeightValue()
	{
		return weight;
	}

	public int ReadWeightAlt()
	{
		return weight;
	}

	public int ReadWeightPlain()
	{
		return weight;
	}

	public int ReadWeightSixth()
	{
		return weight;
	}

	public int ReadWeightOther()
	{
		return weight;
	}

	public int ReadWeight()
	{
		return weight;
	}

	/// <summary>
	/// StartTime has two readers and EndTime has seven, all returning the stored value as it is.
	/// </summary>
	public DateTime ReadStartTimeValue()
	{
		return startTime;
	}

	public DateTime ReadStartTimeOther()
	{
		return startTime;
	}

	public DateTime ReadEndTimeValue()
	{
		return endTime;
	}

	public DateTime ReadEndTimeAlt()
	{
		return endTime;
	}

	public DateTime ReadEndTimePlain()
	{
		return endTime;
	}

	public DateTime ReadEndTimeOther()
	{
		return endTime;
	}

	public DateTime ReadEndTimeThird()
	{
		return endTime;
	}

	public DateTime ReadEndTimeFourth()
	{
		return endTime;
	}

	public DateTime ReadEndTimeFifth()
	{
		return endTime;
	}

	/// <summary>
	/// Puts the table key under the card folder, so the key "chara_message" gives the path
	/// "card/chara_message".
	/// </summary>
	protected override string GetTablePath(string key)
	{
		return "card/" + key;
	}

	protected override bool ParseRows(string json)
	{
		// The JSON must have an array at its top level, and each element of that array becomes one
		// row.
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			object data = list[i];
			CharaMessage value = new CharaMessage(data);
			// The key is the message id as decimal text, so a row whose id is 1203 is stored under
			// "1203".
			RowsById.Add(value.MessageId.ToString(), value);
		}
		// This method has no path that returns false, since it returns true once every element has
		// been added.
		return true;
	}
}
