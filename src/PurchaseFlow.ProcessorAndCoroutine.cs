/*
 * Rebuilds stored purchase records and replays them. PurchaseCapture reads one Prime31
 * GooglePurchase from a binary reader and puts the settlement id it reads first into the shared
 * static pendingSettlementId. PurchaseProcessor passes a list of purchases, with the stored
 * temporary settlement id, to RecoverStoredPurchase and then rewrites the temporary billing
 * record. The two coroutine classes are hand-built iterators that start the check routine on the
 * BillingManager singleton. The static settlement-id fields are shared across these nested
 * classes, so each read or save replaces whatever value an earlier step left there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class PurchaseFlow
{
	private sealed partial class PurchaseCapture
	{
		/// <summary>
		/// Reads a fixed layout: one UInt64, five strings, an Int64, an Int32, then three strings.
		/// Collection-initializer entries run top to bottom, so the key order here is also the read
		/// order; a stream written in a different order puts every later value under the wrong key.
		/// The numeric fields are stored as decimal strings, so an Int64 of 1200 becomes "1200".
		/// </summary>
		internal void ReadPurchaseOne(FileHelper.IDataReader reader)
		{
			// Assigned before any purchase field is read, so the shared id is already replaced
			// even if a later read fails.
			PurchaseFlow.pendingSettlementId = reader.ReadUInt64();
			this.Purchase = new Prime31.GooglePurchase(new Dictionary<string, object>
			{
				{
					"hp",
					reader.ReadString()
				},
				{
					"mst_still_id",
					reader.ReadString()
				},
				{
					"000000000",
					reader.ReadString()
				},
				{
					"name",
					reader.ReadString()
				},
				{
					"_",
					reader.ReadString()
				},
				{
					"#,0",
					reader.ReadInt64().ToString()
				},
				{
					"num",
					reader.ReadInt32().ToString()
				},
				{
					"coop_ranking_title",
					reader.ReadString()
				},
				{
					"specialSkillInfo",
					reader.ReadString()
				},
				{
					"userID",
					reader.ReadString()
				}
			});
		}

		/// <summary>
		/// Same layout as ReadPurchaseOne, with only the dictionary keys changed. Keys must stay
		/// distinct within one initializer, because Dictionary.Add throws on a duplicate key.
		/// </summary>
		internal void ReadPurchaseTwo(FileHelper.IDataReader reader)
		{
			PurchaseFlow.pendingSettlementId = reader.ReadUInt64();
			this.Purchase = new Prime31.GooglePurchase(new Dictionary<string, object>
			{
				{
					"masterVersion",
					reader.ReadString()
				},
				{
					"PopupMultiSelect",
					reader.ReadString()
				},
				{
					"gachaResultList",
					reader.ReadString()
				},
				{
					"last_login_str",
					reader.ReadString()
				},
				{
					"id",
					reader.ReadString()
				},
				{
					"データ連携",
					reader.ReadInt64().ToString()
				},
				{
					"00",
					reader.ReadInt32().ToString()
				},
				{
					"getDecorView",
					reader.ReadString()
				},
				{
					"haveEvolutionFlg",
					reader.ReadString()
				},
				{
					"download_url",
					reader.ReadString()
				}
			});
		}

		/// <summary>
		/// Same read order as the other two readers, with a third key set; the values still map by
		/// position.
		/// </summary>
		internal void ReadPurchaseThree(FileHelper.IDataReader reader)
		{
			PurchaseFlow.pendingSettlementId = reader.ReadUInt64();
			this.Purchase = new Prime31.GooglePurchase(new Dictionary<string, object>
			{
				{
					"personal_status_name",
					reader.ReadString()
				},
				{
					"passHash",
					reader.ReadString()
				},
				{
					"gold",
					reader.ReadString()
				},
				{
					"card_frame_name/s_card/ca_name_s_",
					reader.ReadString()
				},
				{
					"id",
					reader.ReadString()
				},
				{
					"chapter_background_image",
					reader.ReadInt64().ToString()
				},
				{
					"reward_type_value",
					reader.ReadInt32().ToString()
				},
				{
					"downloadFlg",
					reader.ReadString()
				},
				{
					"mst_area_id",
					reader.ReadString()
				},
				{
					"atk",
					reader.ReadString()
				}
			});
		}
	}

	/// <summary>
	/// Each Process method loads the temporary settlement id once and passes it, with each selected
	/// purchase and its list index, to RecoverStoredPurchase. It then overwrites the temporary
	/// billing record with an empty string and a flag pair that depends on the variant.
	/// </summary>
	private sealed class PurchaseProcessor
	{
		/// <summary>
		/// Must be set before any Process call. An empty list skips the loop, but the temporary
		/// record is still rewritten.
		/// </summary>
		internal List<Prime31.GooglePurchase> Purchases;

		internal void ProcessFromSecondRestore()
		{
			ulong num = PurchaseFlow.LoadTempSettlementId();
			BillingManager instance = SingletonMonoBehaviour<BillingManager>.Instance;
			// Starts at 1, so the first purchase is not recovered, and a one-item list recovers
			// nothing. The index passed is still the list position, for example 1 for the second
			// entry.
			for (int i = 1; i < this.Purchases.Count; i++)
			{
				PurchaseFlow.RecoverStoredPurchase(num, this.Purchases[i], i);
			}
			// Runs only after the loop, so the record is rewritten once, after every
			// RecoverStoredPurchase call has returned.
			PurchaseFlow.SaveTempBillingData(string.Empty, 0uL, 1uL);
		}

		internal void ProcessFromFirstReset()
		{
			ulong num = PurchaseFlow.LoadTempSettlementId();
			BillingManager instance = SingletonMonoBehaviour<BillingManager>.Instance;
			// Starts at 0, so every purchase, including the first, is recovered.
			for (int i = 0; i < this.Purchases.Count; i++)
			{
				PurchaseFlow.RecoverStoredPurchase(num, this.Purchases[i], i);
			}
			PurchaseFlow.SaveTempBillingData(string.Empty, 0uL, 0uL);
		}

		internal void ProcessFromSecondConsume()
		{
			ulong num = PurchaseFlow.LoadTempSettlementId();
			BillingManager instance = SingletonMonoBehaviour<BillingManager>.Instance;
			for (int i = 1; i < this.Purchases.Count; i++)
			{
				PurchaseFlow.RecoverStoredPurchase(num, this.Purchases[i], i);
			}
			PurchaseFlow.SaveTempBillingData(string.Empty, 1uL, 0uL);
		}

		internal void ProcessFromFirstResetAlt()
		{
			ulong num = PurchaseFlow.LoadTempSettlementId();
			BillingManager instance = SingletonMonoBehaviour<BillingManager>.Instance;
			for (int i = 0; i < this.Purchases.Count; i++)
			{
				PurchaseFlow.RecoverStoredPurchase(num, this.Purchases[i], i);
			}
			PurchaseFlow.SaveTempBillingData(string.Empty, 0uL, 0uL);
		}

		internal void ProcessFromFirstRestore()
		{
			ulong num = PurchaseFlow.LoadTempSettlementId();
			BillingManager instance = SingletonMonoBehaviour<BillingManager>.Instance;
			for (int i = 0; i < this.Purchases.Count; i++)
			{
				PurchaseFlow.RecoverStoredPurchase(num, this.Purchases[i], i);
			}
			PurchaseFlow.SaveTempBillingData(string.Empty, 0uL, 1uL);
		}

		internal void ProcessFromFirstRestoreAlt()
		{
			ulong num = PurchaseFlow.LoadTempSettlementId();
			BillingManager instance = SingletonMonoBehaviour<BillingManager>.Instance;
			for (int i = 0; i < this.Purchases.Count; i++)
			{
				PurchaseFlow.RecoverStoredPurchase(num, this.Purchases[i], i);
			}
			PurchaseFlow.SaveTempBillingData(string.Empty, 0uL, 1uL);
		}

		internal void ProcessFromSecondSync()
		{
			ulong num = PurchaseFlow.LoadTempSettlementId();
			BillingManager instance = SingletonMonoBehaviour<BillingManager>.Instance;
			for (int i = 1; i < this.Purchases.Count; i++)
			{
				PurchaseFlow.RecoverStoredPurchase(num, this.Purchases[i], i);
			}
			PurchaseFlow.SaveTempBillingData(string.Empty, 1uL, 1uL);
		}

		internal void ProcessFromSecondSyncAlt()
		{
			ulong num = PurchaseFlow.LoadTempSettlementId();
			BillingManager instance = SingletonMonoBehaviour<BillingManager>.Instance;
			for (int i = 1; i < this.Purchases.Count; i++)
			{
				PurchaseFlow.RecoverStoredPurchase(num, this.Purchases[i], i);
			}
			PurchaseFlow.SaveTempBillingData(string.Empty, 1uL, 1uL);
		}

		internal void ProcessFromFirstSync()
		{
			ulong num = PurchaseFlow.LoadTempSettlementId();
			BillingManager instance = SingletonMonoBehaviour<BillingManager>.Instance;
			for (int i = 0; i < this.Purchases.Count; i++)
			{
				PurchaseFlow.RecoverStoredPurchase(num, this.Purchases[i], i);
			}
			PurchaseFlow.SaveTempBillingData(string.Empty, 1uL, 1uL);
		}
	}

	/// <summary>
	/// The first MoveNext starts the check routine and yields its handle to the caller. The second
	/// MoveNext runs OnComplete and ends the iteration.
	/// </summary>
	private sealed class PurchaseCoroutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal Action OnComplete;

		internal object CoroutineHandle;

		internal bool IsDisposed;

		/// <summary>
		/// 0 means not started, 1 means waiting on the started routine, and -1 means finished or
		/// disposed.
		/// </summary>
		internal int State;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CoroutineHandle;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CoroutineHandle;
			}
		}

		[DebuggerHidden]
		public PurchaseCoroutine()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)this.State;
			// Set to -1 before any work, so an exception thrown in a case leaves the iterator
			// finished instead of repeating that step.
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateCheckRoutine(null, null));
				// If Dispose ran while the routine was starting, State stays -1 and the next
				// MoveNext returns false without calling OnComplete.
				if (!this.IsDisposed)
				{
					this.State = 1;
				}
				return true;
			case 1u:
				if (this.OnComplete != null)
				{
					this.OnComplete();
				}
				this.State = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			this.IsDisposed = true;
			this.State = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			// The iterator cannot be rewound; a new instance is needed to run the flow again.
			throw new NotSupportedException();
		}
	}

	private sealed partial class PurchaseCoroutine2 : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal ActionResponse.ResponseType CurrentResult;

		internal Action<bool> OnComplete;

		internal Dictionary<string, int> ProductCounts;

		internal ArrayList CardDataList;

		internal string OriginalJson;

		internal string PurchaseData;

		internal object ParsedPurchase;

		internal Prime31.GooglePurchase Purchase;

		internal object CoroutineHandle;

		internal bool IsDisposed;

		internal int StateIndex;

		private PurchaseFlow.PurchaseCoroutine2.PurchaseContext CallScope;

		private PurchaseFlow.PurchaseCoroutine2.BuyContext RestoreCallbackScope;

		private PurchaseFlow.PurchaseCoroutine2.LoadContext ReceiptScope;

		private static Action<object> ContinuationCallback;

		/// <summary>
		/// Wraps the server response in a SettingsReader and stores its "settlementID" value, read
		/// as a ulong, in the shared static currentSettlementId.
		/// </summary>
		private static void SaveSettlementId(object response)
		{
			SettingsReader settingsReader = new SettingsReader(response);
			PurchaseFlow.currentSettlementId = settingsReader.ReadValue<ulong>("settlementID");
		}

		/// <summary>
		/// Returns the stored coroutine handle, which is the value the coroutine runner receives on
		/// each step.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CoroutineHandle;
			}
		}
	}
}
