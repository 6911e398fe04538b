/*
 * Writes a GooglePurchase record to an IDataWriter and rebuilds one from an IDataReader. Every
 * WritePurchaseVariant method in PurchaseWriter writes the same eleven values in the same order:
 * RequestId, five strings, the purchase time, the state as an int, and three more strings.
 * PurchaseCapture reads a UInt64 into the shared static PurchaseFlow.pendingSettlementId, then
 * five strings, an Int64, an Int32 and three strings, and stores the ten values under fixed
 * dictionary keys to build a new GooglePurchase. The read order lines up position by position with
 * the write order, so a layout change on one side must be matched on the other.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public static partial class PurchaseFlow
{
	private sealed partial class PurchaseWriter
	{
		/// <summary>
		/// Sets nothing. The write methods read RequestId and Purchase from the instance, so both
		/// must hold usable values before any WritePurchaseVariant call.
		/// </summary>
		public PurchaseWriter()
		{
		}

		/// <summary>
		/// Emits a fixed sequence of eleven values with no length prefix or tag, so a reader can
		/// only recover them by reading the same types in the same order. PurchaseCapture's methods
		/// do this: UInt64, five strings, Int64, Int32, then three strings.
		/// </summary>
		internal void WritePurchaseVariant1(FileHelper.IDataWriter writer)
		{
			// RequestId goes first, in the position that PurchaseCapture reads as a UInt64 and
			// stores in pendingSettlementId.
			writer.Write2(this.RequestId);
			// The as-cast yields null if Purchase is not a GooglePurchase, so the next line throws
			// NullReferenceException. By then RequestId has already reached the writer, which
			// leaves a partial record in it.
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			// orderId, developerPayload and type fall back to an empty string when null, so these
			// three positions always receive a string. packageName and productId, one line either
			// side, are passed on unchanged.
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			// purchaseTime sits in the sixth position, which the reader takes with ReadInt64 and
			// turns into text.
			writer.Write10(googlePurchase.purchaseTime);
			// Cast to int for the seventh position, which the reader takes with ReadInt32. For
			// example, a state whose int value is 1 comes back as the string "1" in the rebuilt
			// dictionary.
			writer.Write11((int)googlePurchase.purchaseState);
			// purchaseToken, signature and originalJson are not null-coalesced, so a null here
			// reaches Write8 as null, with whatever result Write8 gives for that.
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		/// <summary>
		/// Writes the same eleven fields, in the same order and with the same null handling, as
		/// WritePurchaseVariant1, so its output is read back by the same PurchaseCapture methods.
		/// </summary>
		internal void WritePurchaseVariant2(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		/// <summary>
		/// Same field layout as the variants above. A change to the layout has to be repeated in
		/// every variant that shares it, and in both PurchaseCapture readers.
		/// </summary>
		internal void WritePurchaseVariant3(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		/// <summary>
		/// Identical sequence again: RequestId, five strings with three of them null-coalesced,
		/// time, state as int, then token, signature and original JSON.
		/// </summary>
		internal void WritePurchaseVariant4(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchaseVariant5(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		/// <summary>
		/// Same layout. Field order matters more than field names, because the reader assigns
		/// values by position alone.
		/// </summary>
		internal void WritePurchaseVariant6(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchaseVariant7(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchaseVariant8(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchaseVariant9(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		/// <summary>
		/// Same eleven-value layout. As in every variant, nothing in the stream marks which variant
		/// wrote it.
		/// </summary>
		internal void WritePurchaseVariant10(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchaseVariant11(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchaseVariant12(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchaseVariant13(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchaseVariant14(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchaseVariant15(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		/// <summary>
		/// Same layout and the same as-cast. A Purchase of another type fails at the packageName
		/// write after RequestId has been written.
		/// </summary>
		internal void WritePurchaseVariant16(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchaseVariant17(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchaseVariant18(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchaseVariant19(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchaseVariant20(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchaseVariant21(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		internal void WritePurchaseVariant22(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}

		/// <summary>
		/// Last variant. It writes the same eleven values in the same order as all the others
		/// above.
		/// </summary>
		internal void WritePurchaseVariant23(FileHelper.IDataWriter writer)
		{
			writer.Write2(this.RequestId);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write8(googlePurchase.packageName);
			writer.Write8(googlePurchase.orderId ?? string.Empty);
			writer.Write8(googlePurchase.productId);
			writer.Write8(googlePurchase.developerPayload ?? string.Empty);
			writer.Write8(googlePurchase.type ?? string.Empty);
			writer.Write10(googlePurchase.purchaseTime);
			writer.Write11((int)googlePurchase.purchaseState);
			writer.Write8(googlePurchase.purchaseToken);
			writer.Write8(googlePurchase.signature);
			writer.Write8(googlePurchase.originalJson);
		}
	}

	private sealed partial class PurchaseCapture
	{
		/// <summary>
		/// Sets nothing. Purchase stays null until CreatePurchase or CreateRewardPurchase runs.
		/// </summary>
		public PurchaseCapture()
		{
		}

		/// <summary>
		/// Reads one record in the writer's layout and builds a GooglePurchase from a dictionary of
		/// ten string values. Each C# statement runs in order, so each reader call fills the key on
		/// its own line. Swapping two lines would swap which value lands under which key.
		/// </summary>
		internal void CreatePurchase(FileHelper.IDataReader reader)
		{
			// The leading UInt64 is written to a static field of PurchaseFlow, not to this
			// instance, so it is shared state. It is set before the other reads, so if a later
			// read throws, pendingSettlementId has already changed while Purchase keeps its
			// earlier value.
			PurchaseFlow.pendingSettlementId = reader.ReadUInt64();
			// A new dictionary for each call. Every key below is distinct, so each indexer
			// assignment adds an entry, and the finished dictionary holds exactly ten entries.
			Dictionary<string, object> fields = new Dictionary<string, object>();
			// The five string reads that follow take the positions the writer fills with
			// packageName, orderId, productId, developerPayload and type, in that order.
			fields["sound"] = reader.ReadString();
			fields["/"] = reader.ReadString();
			fields["cad_ribbon_{0}"] = reader.ReadString();
			fields["eyePosList"] = reader.ReadString();
			fields["srare"] = reader.ReadString();
			// The Int64 in the sixth position is stored as text. For example, a value of 1500 is
			// stored as "1500".
			fields["limit_time_color"] = reader.ReadInt64().ToString();
			// The Int32 in the seventh position is also stored as text, so every value in the
			// dictionary is a string, although the dictionary is typed as object.
			fields["limit_add_max_level"] = reader.ReadInt32().ToString();
			// The last three string reads take the positions the writer fills with purchaseToken,
			// signature and originalJson.
			fields["\n"] = reader.ReadString();
			fields["mstEventStoryID"] = reader.ReadString();
			fields["00000"] = reader.ReadString();
			// Replaces any earlier Purchase with a new GooglePurchase built from these ten
			// entries.
			Purchase = new GooglePurchase(fields);
		}

		/// <summary>
		/// Reads the same eleven-value layout as CreatePurchase, with the same types in the same
		/// order, but files the values under a different set of ten keys. Which of the two methods
		/// the caller picks decides the keys the resulting GooglePurchase receives, not the bytes
		/// consumed.
		/// </summary>
		internal void CreateRewardPurchase(FileHelper.IDataReader reader)
		{
			// Like CreatePurchase, it overwrites the shared static pendingSettlementId first,
			// before any field read that could fail.
			PurchaseFlow.pendingSettlementId = reader.ReadUInt64();
			Dictionary<string, object> fields = new Dictionary<string, object>();
			fields["mst_reward_pack_id"] = reader.ReadString();
			fields["selected_card_id"] = reader.ReadString();
			fields["atkSeNo"] = reader.ReadString();
			fields["limit_break_num"] = reader.ReadString();
			fields["eventstory_date_format"] = reader.ReadString();
			// The sixth-position Int64 becomes text under this method's own key.
			fields["option_gameoption_section_bgm"] = reader.ReadInt64().ToString();
			// The seventh-position Int32 becomes text. For example, a value of 2 is stored as "2".
			fields["settlementID"] = reader.ReadInt32().ToString();
			// The remaining three string reads match the writer's last three positions.
			fields["00"] = reader.ReadString();
			fields["eventRaid/bossRecovery"] = reader.ReadString();
			fields["event/announce/EventAnnounce_text"] = reader.ReadString();
			// Replaces Purchase in the same way as CreatePurchase, so a call to either method
			// discards whatever the other stored.
			Purchase = new GooglePurchase(fields);
		}

		/// <summary>
		/// Typed as object. It is null until one of the Create methods runs, and after either one
		/// it holds the GooglePurchase built by the most recent call.
		/// </summary>
		internal object Purchase;
	}
}
