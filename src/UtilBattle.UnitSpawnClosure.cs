/*
 * Holds per-request callback targets for asynchronous loads. Each host keeps an output array, one
 * fixed index into it, a list of finished ids and a completion action. Its methods take an id plus
 * a loaded result, as a load callback would. Every method works in the same order: it writes the
 * result into the array at the stored index, appends the id to the list, then invokes the action,
 * so the action always finds the slot already handled. Sprite and plain object hosts store what
 * they receive as is. The unit host branches on a role: it keeps enemy objects directly and clones
 * player and PvP enemy objects with Instantiate.
 */
using UnityEngine;

public partial class UtilBattle
{
	private sealed partial class SpriteCallbackHostC
	{
		/// <summary>
		/// Destination array; only the element at SlotIndex is ever written, so it must have more
		/// than SlotIndex elements or the store throws IndexOutOfRangeException before the id is
		/// recorded.
		/// </summary>
		internal UnityEngine.Sprite[] SpriteArray;

		/// <summary>
		/// Fixed target position for this host; no method changes it, so repeated calls overwrite
		/// the same element.
		/// </summary>
		internal int SlotIndex;

		/// <summary>
		/// Receives the id of each finished load; being a List, a repeated id is appended again
		/// rather than ignored, so it holds one entry per callback.
		/// </summary>
		internal System.Collections.Generic.List<ulong> CompletedKeys;

		/// <summary>
		/// Invoked with no arguments after every store; it must be set before a callback fires,
		/// because a null delegate throws after the slot and id have already been written.
		/// </summary>
		internal System.Action OnComplete;

		/// <summary>
		/// Stores the sprite as given, null included; the kind argument is not read. Example: with
		/// SlotIndex 2 and id 7, SpriteArray[2] becomes the sprite, CompletedKeys gains 7, then
		/// OnComplete runs.
		/// </summary>
		internal void StoreSpriteSlot1(ulong id, ResourceHandle kind, UnityEngine.Sprite sprite)
		{
			// The slot is filled before the id is recorded and the action runs, so an action that
			// reads the array finds the sprite already in place.
			SpriteArray[SlotIndex] = sprite;
			CompletedKeys.Add(id);
			OnComplete();
		}

		/// <summary>
		/// Same steps as StoreSpriteSlot1: slot, then id, then callback.
		/// </summary>
		internal void StoreSpriteSlot2(ulong id, ResourceHandle kind, UnityEngine.Sprite sprite)
		{
			SpriteArray[SlotIndex] = sprite;
			CompletedKeys.Add(id);
			OnComplete();
		}

		internal void StoreSpriteSlot3(ulong id, ResourceHandle kind, UnityEngine.Sprite sprite)
		{
			SpriteArray[SlotIndex] = sprite;
			CompletedKeys.Add(id);
			OnComplete();
		}

		internal void StoreSpriteSlot4(ulong id, ResourceHandle kind, UnityEngine.Sprite sprite)
		{
			SpriteArray[SlotIndex] = sprite;
			CompletedKeys.Add(id);
			OnComplete();
		}

		/// <summary>
		/// Identical to StoreSpriteSlot1; a null sprite is written into the slot rather than
		/// skipped, unlike the null check in the unit spawner.
		/// </summary>
		internal void StoreSpriteSlot5(ulong id, ResourceHandle kind, UnityEngine.Sprite sprite)
		{
			SpriteArray[SlotIndex] = sprite;
			CompletedKeys.Add(id);
			OnComplete();
		}

		internal void StoreSpriteSlot6(ulong id, ResourceHandle kind, UnityEngine.Sprite sprite)
		{
			SpriteArray[SlotIndex] = sprite;
			CompletedKeys.Add(id);
			OnComplete();
		}

		/// <summary>
		/// Same body as the other sprite stores; whichever variant is chosen, the element written
		/// is decided by SlotIndex alone.
		/// </summary>
		internal void StoreSpriteSlot7(ulong id, ResourceHandle kind, UnityEngine.Sprite sprite)
		{
			SpriteArray[SlotIndex] = sprite;
			CompletedKeys.Add(id);
			OnComplete();
		}

		internal void StoreSpriteSlot8(ulong id, ResourceHandle kind, UnityEngine.Sprite sprite)
		{
			SpriteArray[SlotIndex] = sprite;
			CompletedKeys.Add(id);
			OnComplete();
		}

		internal void StoreSpriteSlot9(ulong id, ResourceHandle kind, UnityEngine.Sprite sprite)
		{
			SpriteArray[SlotIndex] = sprite;
			CompletedKeys.Add(id);
			OnComplete();
		}

		internal void StoreSpriteSlot10(ulong id, ResourceHandle kind, UnityEngine.Sprite sprite)
		{
			SpriteArray[SlotIndex] = sprite;
			CompletedKeys.Add(id);
			OnComplete();
		}

		internal void StoreSpriteSlot11(ulong id, ResourceHandle kind, UnityEngine.Sprite sprite)
		{
			SpriteArray[SlotIndex] = sprite;
			CompletedKeys.Add(id);
			OnComplete();
		}

		internal void StoreSpriteSlot12(ulong id, ResourceHandle kind, UnityEngine.Sprite sprite)
		{
			SpriteArray[SlotIndex] = sprite;
			CompletedKeys.Add(id);
			OnComplete();
		}

		/// <summary>
		/// Writes SpriteArray[SlotIndex], records the id and signals, exactly as the other variants
		/// do.
		/// </summary>
		internal void StoreSpriteSlot13(ulong id, ResourceHandle kind, UnityEngine.Sprite sprite)
		{
			SpriteArray[SlotIndex] = sprite;
			CompletedKeys.Add(id);
			OnComplete();
		}

		internal void StoreSpriteSlot14(ulong id, ResourceHandle kind, UnityEngine.Sprite sprite)
		{
			SpriteArray[SlotIndex] = sprite;
			CompletedKeys.Add(id);
			OnComplete();
		}

		/// <summary>
		/// Last sprite variant; a second call on the same host overwrites the slot and adds the id
		/// a second time.
		/// </summary>
		internal void StoreSpriteSlot15(ulong id, ResourceHandle kind, UnityEngine.Sprite sprite)
		{
			SpriteArray[SlotIndex] = sprite;
			CompletedKeys.Add(id);
			OnComplete();
		}
	}

	/// <summary>
	/// Fills one entry of a GameObject array from a loaded unit asset, treating the result by
	/// UnitRole. It records the id and signals afterwards even when nothing was stored.
	/// SpawnUnitSlot4, 7, 11, 14, 16, 17, 20 and 21 store active clones; the other thirteen store
	/// inactive ones.
	/// </summary>
	private sealed class UnitSpawnClosure
	{
		/// <summary>
		/// Chooses the branch in every spawn method: Player and PvPEnemy get a new instance, Enemy
		/// keeps the loaded object itself, and any other value only logs an error.
		/// </summary>
		internal BattleConfig.UnitKind UnitRole;

		/// <summary>
		/// Output array; for Player and PvPEnemy the slot receives a fresh clone, while for Enemy
		/// it receives the same reference the loader passed in.
		/// </summary>
		internal UnityEngine.GameObject[] UnitObjects;

		/// <summary>
		/// Fixed index into UnitObjects, written by every branch that stores.
		/// </summary>
		internal int SlotIndex;

		/// <summary>
		/// Gets the id on every call that does not throw, including null results and unknown roles,
		/// so its length tracks callbacks received rather than objects stored.
		/// </summary>
		internal System.Collections.Generic.List<ulong> CompletedKeys;

		/// <summary>
		/// Invoked last in every spawn method; if unset it throws after the id has already been
		/// added.
		/// </summary>
		internal System.Action OnStored;

		/// <summary>
		/// With a null result the switch is skipped and the slot keeps its previous value, yet the
		/// id is still recorded and OnStored still runs, so completion is signalled for empty loads
		/// too.
		/// </summary>
		internal void SpawnUnitSlot1(ulong id, UnityEngine.Object obj)
		{
			// Unity's overloaded inequality also treats a destroyed object as null, so such a
			// result takes the same skip path.
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					// Instantiate clones the loaded object; the cast throws InvalidCastException
					// if the load produced another Object type, leaving the id unrecorded and
					// OnStored uncalled.
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					// The clone is made inactive before it is stored, so it starts hidden until
					// other code activates it.
					gameObject.SetActive(false);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					// Enemy results are stored without cloning; this direct cast also throws if
					// the object is not a GameObject.
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					// An unrecognized role stores nothing but still falls through to record the id
					// and signal.
					UnityEngine.Debug.LogError("No Unit Type");
					break;
				}
			}
			// Reached on every path that does not throw, whatever the role or result.
			CompletedKeys.Add(id);
			OnStored();
		}

		/// <summary>
		/// Same flow as SpawnUnitSlot1, with the clone stored inactive.
		/// </summary>
		internal void SpawnUnitSlot2(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					gameObject.SetActive(false);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("coop_title");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		/// <summary>
		/// Inactive-clone variant; the Enemy, null and unknown-role paths match SpawnUnitSlot1.
		/// </summary>
		internal void SpawnUnitSlot3(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					gameObject.SetActive(false);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("Log");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		/// <summary>
		/// Differs from SpawnUnitSlot1 only in leaving Player and PvPEnemy clones active when
		/// stored, and in the text logged for an unknown role.
		/// </summary>
		internal void SpawnUnitSlot4(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					// Activated here, so the clone is live as soon as it lands in the slot.
					gameObject.SetActive(true);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("presentValue");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void SpawnUnitSlot5(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					gameObject.SetActive(false);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("https://appreview.example");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void SpawnUnitSlot6(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					gameObject.SetActive(false);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("0000");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		/// <summary>
		/// Another variant whose clones are stored active; the other paths match SpawnUnitSlot1.
		/// </summary>
		internal void SpawnUnitSlot7(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					gameObject.SetActive(true);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("select_army_id");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void SpawnUnitSlot8(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					gameObject.SetActive(false);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("PopupNameList");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void SpawnUnitSlot9(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					gameObject.SetActive(false);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("common_receive");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void SpawnUnitSlot10(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					// Inactive, as in SpawnUnitSlot1.
					gameObject.SetActive(false);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("card/ca_");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		/// <summary>
		/// Stores active clones, as SpawnUnitSlot4 does.
		/// </summary>
		internal void SpawnUnitSlot11(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					gameObject.SetActive(true);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("mstCharaIdList");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void SpawnUnitSlot12(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					gameObject.SetActive(false);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("\n");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void SpawnUnitSlot13(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					gameObject.SetActive(false);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("shop/receiptCheck");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void SpawnUnitSlot14(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					// Active clone, like SpawnUnitSlot4.
					gameObject.SetActive(true);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("common_symbol_cross");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void SpawnUnitSlot15(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					// Inactive clone; the rest of the method matches SpawnUnitSlot1.
					gameObject.SetActive(false);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError(" Object");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void SpawnUnitSlot16(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					// Active clone.
					gameObject.SetActive(true);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("Etc");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void SpawnUnitSlot17(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					// Active clone, as in SpawnUnitSlot16.
					gameObject.SetActive(true);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("skinship_magic_quartz_blue");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void SpawnUnitSlot18(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					gameObject.SetActive(false);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("skinshipStatus");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		/// <summary>
		/// Inactive-clone variant with the same null, Enemy and unknown-role handling as the
		/// others.
		/// </summary>
		internal void SpawnUnitSlot19(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					gameObject.SetActive(false);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("mstCardID5");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void SpawnUnitSlot20(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					// Active clone.
					gameObject.SetActive(true);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("coop_ranking_title");
					break;
				}
			}
			CompletedKeys.Add(id);
			OnStored();
		}

		/// <summary>
		/// Last spawn variant; it stores active clones like SpawnUnitSlot4.
		/// </summary>
		internal void SpawnUnitSlot21(ulong id, UnityEngine.Object obj)
		{
			if (obj != null)
			{
				switch (UnitRole)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
					gameObject.SetActive(true);
					UnitObjects[SlotIndex] = gameObject;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					UnitObjects[SlotIndex] = (UnityEngine.GameObject)obj;
					break;
				default:
					UnityEngine.Debug.LogError("areaID");
					break;
				}
			}
			// Recorded even when obj was null, as in every spawn method.
			CompletedKeys.Add(id);
			OnStored();
		}
	}

	private sealed partial class GameObjectStore
	{
		/// <summary>
		/// Output array; each store writes only ObjectSlots[Index].
		/// </summary>
		internal UnityEngine.GameObject[] ObjectSlots;

		/// <summary>
		/// Fixed position; the store methods never advance it, so repeated calls overwrite one
		/// element.
		/// </summary>
		internal int Index;

		/// <summary>
		/// Appended once per call, duplicates included.
		/// </summary>
		internal System.Collections.Generic.List<ulong> CompletedKeys;

		/// <summary>
		/// Called after the slot and id are written; it must be non-null.
		/// </summary>
		internal System.Action OnStored;

		/// <summary>
		/// Stores the result without cloning or role checks. A null obj casts to null and is
		/// stored, clearing the slot, while a non-GameObject result throws before the id is added.
		/// </summary>
		internal void StoreObjectSlot1(ulong id, UnityEngine.Object obj)
		{
			ObjectSlots[Index] = (UnityEngine.GameObject)obj;
			CompletedKeys.Add(id);
			OnStored();
		}

		/// <summary>
		/// Same body as StoreObjectSlot1.
		/// </summary>
		internal void StoreObjectSlot2(ulong id, UnityEngine.Object obj)
		{
			ObjectSlots[Index] = (UnityEngine.GameObject)obj;
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void StoreObjectSlot3(ulong id, UnityEngine.Object obj)
		{
			ObjectSlots[Index] = (UnityEngine.GameObject)obj;
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void StoreObjectSlot4(ulong id, UnityEngine.Object obj)
		{
			ObjectSlots[Index] = (UnityEngine.GameObject)obj;
			CompletedKeys.Add(id);
			OnStored();
		}

		/// <summary>
		/// Identical to the other object stores; the written element depends only on Index.
		/// </summary>
		internal void StoreObjectSlot5(ulong id, UnityEngine.Object obj)
		{
			ObjectSlots[Index] = (UnityEngine.GameObject)obj;
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void StoreObjectSlot6(ulong id, UnityEngine.Object obj)
		{
			ObjectSlots[Index] = (UnityEngine.GameObject)obj;
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void StoreObjectSlot7(ulong id, UnityEngine.Object obj)
		{
			ObjectSlots[Index] = (UnityEngine.GameObject)obj;
			CompletedKeys.Add(id);
			OnStored();
		}

		internal void StoreObjectSlot8(ulong id, UnityEngine.Object obj)
		{
			// Final variant; like the others it writes ObjectSlots[Index], adds the id and
			// signals.
			ObjectSlots[Index] = (UnityEngine.GameObject)obj;
			CompletedKeys.Add(id);
			OnStored();
		}
	}
}
