/*
 * Creates coroutine-ready enumerators that load sprites, objects, text and raw data by id, name or
 * path, each paired with a callback that receives the results. Every public Load method only
 * creates a routine object and copies its arguments into it. No loading happens until the caller
 * iterates the result, usually as a Unity coroutine. PreloadRoutine, the one routine shown in
 * full, starts a nested user card data load on the ResourceManager singleton and passes the parsed
 * JSON to the caller's callback. ResolveDownloadPaths and ReleaseResource are separate helpers:
 * one picks load locations from ResourceManager.loadType, the other releases a resource by its id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Static code cannot start coroutines itself, so nested loads are started on this singleton
	/// ResourceManager and run only as long as that object does.
	/// </summary>
	private static ResourceManager ResourceManagerInstance
	{
		get
		{
			return SingletonMonoBehaviour<ResourceManager>.Instance;
		}
	}

	/// <summary>
	/// Returns an unstarted PreloadRoutine. When it runs, the asset name gets its prefix, and the
	/// callback receives the routine's fixed packed key, the loaded handle and the JSON parsed by
	/// MiniJSON into an object.
	/// </summary>
	public static IEnumerator LoadRawData(string assetName, Action<ulong, ResourceHandle, object> callback)
	{
		PreloadRoutine routine = new PreloadRoutine();
		routine.AssetName = assetName;
		routine.Callback = callback;
		return routine;
	}

	/// <summary>
	/// Like the other loaders below, this only builds the routine and copies the arguments into its
	/// fields; nothing is loaded until the returned enumerator is iterated.
	/// </summary>
	public static IEnumerator LoadLocalizedText(uint id, string name, Action<ulong, ResourceHandle, string> callback)
	{
		AssetLoadEnumerator routine = new AssetLoadEnumerator();
		routine.Phase = id;
		routine.BaseName = name;
		routine.Callback = callback;
		return routine;
	}

	/// <summary>
	/// Takes the same arguments as LoadLocalizedText but builds a MasterPreloadSequence, with the
	/// id stored as TextBaseId.
	/// </summary>
	public static IEnumerator LoadLocalizedTextFallback(uint id, string name, Action<ulong, ResourceHandle, string> callback)
	{
		MasterPreloadSequence routine = new MasterPreloadSequence();
		routine.TextBaseId = id;
		routine.BaseName = name;
		routine.OnLoaded = callback;
		return routine;
	}

	/// <summary>
	/// Unlike most loaders here, the callback gets only the loaded string, with no resource id or
	/// handle, so the caller receives nothing it could pass to ReleaseResource.
	/// </summary>
	public static IEnumerator LoadPathText(string name, Action<string> callback)
	{
		DataLoadEnumerator routine = new DataLoadEnumerator();
		routine.DataLoadKey = name;
		routine.DataOnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteById(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		SpriteLoadEnumerator routine = new SpriteLoadEnumerator();
		routine.bundleIndex = id;
		routine.onLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByIdCached(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		AssetLoadEnumerator2 routine = new AssetLoadEnumerator2();
		routine.FrameIndex = id;
		routine.OnLoaded = callback;
		return routine;
	}

	/// <summary>
	/// Object loaders report only an id and the object, without a ResourceHandle.
	/// </summary>
	public static IEnumerator LoadObjectById(uint id, Action<ulong, UnityEngine.Object> callback)
	{
		ObjectLoader routine = new ObjectLoader();
		routine.FrameIndex = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteFromBundle(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		SpriteLoadIterator routine = new SpriteLoadIterator();
		routine.baseValue = id;
		routine.onSpriteLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteFromPack(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		SpriteLoadEnumerator2 routine = new SpriteLoadEnumerator2();
		routine.AssetId = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteFromAtlas(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		SpriteLoadEnumerator3 routine = new SpriteLoadEnumerator3();
		routine.CharaId = id;
		routine.Callback = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteFromSheet(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		AssetLoadSequence routine = new AssetLoadSequence();
		routine.Index = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteFromSet(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		BackgroundLoadRoutine routine = new BackgroundLoadRoutine();
		routine.Index = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteFromGroup(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		ConfigSpriteLoader routine = new ConfigSpriteLoader();
		routine.Variant = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteFromCollection(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		EnemySpriteLoader routine = new EnemySpriteLoader();
		routine.Variant = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteFromLibrary(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		KeyedSpriteEnumerator routine = new KeyedSpriteEnumerator();
		routine.AssetIndex = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteFromCatalog(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		SpriteBatchEnumerator routine = new SpriteBatchEnumerator();
		routine.AssetIndex = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadObjectWithKey(uint id, string name, Action<ulong, UnityEngine.Object> callback)
	{
		AssetLoadState routine = new AssetLoadState();
		routine.sourceId = id;
		routine.resourcePath = name;
		routine.onLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadObjectFromBundle(uint id, Action<ulong, UnityEngine.Object> callback)
	{
		BannerLoadIterator routine = new BannerLoadIterator();
		routine.Id = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadObjectFromPack(uint id, Action<ulong, UnityEngine.Object> callback)
	{
		AssetLoadIterator routine = new AssetLoadIterator();
		routine.Id = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpritePath(string name, Action<ulong, ResourceHandle, Sprite> callback)
	{
		NullYieldIterator routine = new NullYieldIterator();
		return routine;
	}

	public static IEnumerator LoadObjectWithPath(uint id, string name, Action<ulong, UnityEngine.Object> callback)
	{
		AssetLoadEnumerator3 routine = new AssetLoadEnumerator3();
		routine.Index = id;
		routine.Path = name;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByAddress(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		ResourceLoadIterator routine = new ResourceLoadIterator();
		routine.PathIndex = id;
		routine.OnLoadedSprite = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByLabel(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		SpriteLoadEnumerator4 routine = new SpriteLoadEnumerator4();
		routine.ChapterId = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByTag(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		ResourceLoadCoroutine routine = new ResourceLoadCoroutine();
		routine.ItemId = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByName(string assetName, Action<ulong, ResourceHandle, Sprite> callback)
	{
		AssetLoadEnumerator4 routine = new AssetLoadEnumerator4();
		routine.AssetName = assetName;
		routine.Callback = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByCode(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		SpriteLoadIterator2 routine = new SpriteLoadIterator2();
		routine.CardId = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByIndex(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		ResourceLoadIterator2 routine = new ResourceLoadIterator2();
		routine.Suffix = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByHash(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		AssetLoadEnumerator5 routine = new AssetLoadEnumerator5();
		routine.itemId = id;
		routine.onAssetLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByToken(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		AssetLoadEnumerator6 routine = new AssetLoadEnumerator6();
		routine.EntryIndex = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByKey(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		SpriteCallbackHolder routine = new SpriteCallbackHolder();
		routine.EntryIndex = id;
		routine.OnLoaded = callback;
		return routine;
	}

	/// <summary>
	/// The only loader whose id is a signed int rather than a uint.
	/// </summary>
	public static IEnumerator LoadSpriteByNumber(int effectId, Action<ulong, ResourceHandle, Sprite> callback)
	{
		AssetLoadEnumerator7 routine = new AssetLoadEnumerator7();
		routine.EffectId = effectId;
		routine.LoadCompleted = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByOrdinal(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		BackgroundSpriteLoadIterator routine = new BackgroundSpriteLoadIterator();
		routine.Index = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByPath(string name, Action<ulong, ResourceHandle, Sprite> callback)
	{
		BackgroundSpriteIterator routine = new BackgroundSpriteIterator();
		routine.FileName = name;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByRoute(string name, Action<ulong, ResourceHandle, Sprite> callback)
	{
		AssetLoadIterator2 routine = new AssetLoadIterator2();
		routine.AssetPath = name;
		routine.Callback = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByUrl(string name, Action<ulong, ResourceHandle, Sprite> callback)
	{
		ContentLoadIterator routine = new ContentLoadIterator();
		routine.Suffix = name;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByFile(string name, Action<ulong, ResourceHandle, Sprite> callback)
	{
		EventSpriteLoader routine = new EventSpriteLoader();
		routine.LookupKey = name;
		routine.Callback = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByStream(string name, Action<ulong, ResourceHandle, Sprite> callback)
	{
		DefMaxSpriteCoroutine routine = new DefMaxSpriteCoroutine();
		routine.LevelText = name;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByMeta(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		UserSpriteCoroutine routine = new UserSpriteCoroutine();
		routine.Id = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByRef(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		ActorSpriteCoroutine routine = new ActorSpriteCoroutine();
		routine.Id = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByGuid(string name, Action<ulong, ResourceHandle, Sprite> callback)
	{
		BannerLoadIterator2 routine = new BannerLoadIterator2();
		routine.AssetPath = name;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByHandle(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		AssetLoadEnumerator8 routine = new AssetLoadEnumerator8();
		routine.AssetIndex = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByEntry(string name, Action<ulong, ResourceHandle, Sprite> callback)
	{
		AssetLoadIterator3 routine = new AssetLoadIterator3();
		routine.KeySuffix = name;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByRecord(string name, Action<ulong, ResourceHandle, Sprite> callback)
	{
		SpriteLoadIterator3 routine = new SpriteLoadIterator3();
		routine.AssetName = name;
		routine.OnLoaded = callback;
		return routine;
	}

	/// <summary>
	/// The only loader that also takes a GameConfig.ResourceCategory; kind is copied into the
	/// routine alongside the index.
	/// </summary>
	public static IEnumerator LoadSpriteByKind(uint id, GameConfig.ResourceCategory kind, Action<ulong, ResourceHandle, Sprite> onLoaded)
	{
		SpriteLoadIterator4 routine = new SpriteLoadIterator4();
		routine.kind = kind;
		routine.index = id;
		routine.onLoaded = onLoaded;
		return routine;
	}

	public static IEnumerator LoadSpriteByDetail(uint id, Action<ulong, ResourceHandle, Sprite> callback)
	{
		LoaderHelper routine = new LoaderHelper();
		routine.CharaId = id;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByAlias(string name, Action<ulong, ResourceHandle, Sprite> callback)
	{
		AssetLoadEnumerator9 routine = new AssetLoadEnumerator9();
		routine.AssetPath = name;
		routine.LoadCallback = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByTitle(string name, Action<ulong, ResourceHandle, Sprite> callback)
	{
		AssetFetchCoroutine routine = new AssetFetchCoroutine();
		routine.AssetKey = name;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByLabelText(string name, Action<ulong, ResourceHandle, Sprite> callback)
	{
		SpriteLoadEnumerator5 routine = new SpriteLoadEnumerator5();
		routine.AssetName = name;
		routine.OnLoaded = callback;
		return routine;
	}

	public static IEnumerator LoadSpriteByUrlText(string assetPath, Action<ulong, ResourceHandle, Sprite> callback)
	{
		AssetLoadIterator4 routine = new AssetLoadIterator4();
		routine.AssetPath = assetPath;
		routine.OnLoaded = callback;
		return routine;
	}

	/// <summary>
	/// Here the caller supplies the resource id, which goes into ResourceId along with the name.
	/// </summary>
	public static IEnumerator LoadObjectByHandle(string name, ulong resourceId, Action<ulong, UnityEngine.Object> callback)
	{
		ObjectByHandleLoader routine = new ObjectByHandleLoader();
		routine.AssetName = name;
		routine.ResourceId = resourceId;
		routine.Callback = callback;
		return routine;
	}

	/// <summary>
	/// Helper used by PreloadRoutine: the name arrives already prefixed and resourceId is the
	/// routine's packed key, stored as CacheKey. Its callback takes only a handle and a string, so
	/// PreloadRoutine wraps the caller's callback to add the key back.
	/// </summary>
	private static IEnumerator LoadUserCardData(string name, ulong resourceId, Action<ResourceHandle, string> callback)
	{
		UserCardDataKeyLoader routine = new UserCardDataKeyLoader();
		routine.SourcePath = name;
		routine.CacheKey = resourceId;
		routine.OnComplete = callback;
		return routine;
	}

	/// <summary>
	/// Same shape as LoadUserCardData, but the callback also receives the id and gets a Sprite
	/// instead of a string.
	/// </summary>
	public static IEnumerator LoadSpriteByHandleKey(string name, ulong resourceId, Action<ulong, ResourceHandle, Sprite> callback)
	{
		SpriteLoadIterator5 routine = new SpriteLoadIterator5();
		routine.SourcePath = name;
		routine.CacheKey = resourceId;
		routine.OnComplete = callback;
		return routine;
	}

	/// <summary>
	/// Fills only the outputs that apply to the current ResourceManager.loadType and leaves the
	/// others as passed in. Assets sets path alone, Downloaded sets directory alone, InternalData
	/// sets both, and any other load type changes nothing. With key "ui/icon", Assets gives path
	/// "download/ui/icon".
	/// </summary>
	public static void ResolveDownloadPaths(string key, ref string path, ref string directory)
	{
		if (ResourceManager.loadType == ResourceManager.LoadSource.Assets)
		{
			path = "download/" + key;
		}
		else if (ResourceManager.loadType == ResourceManager.LoadSource.Downloaded)
		{
			// path stays whatever the caller passed in, so the caller must set it beforehand for
			// this branch.
			directory = NumberFormatter.GetDownloadDirectory();
		}
		else if (ResourceManager.loadType == ResourceManager.LoadSource.InternalData)
		{
			// Uses the same relative path as the Assets branch, but rooted at
			// ApplicationHelper.DataPath.
			directory = ApplicationHelper.DataPath;
			path = "download/" + key;
		}
	}

	public static void ReleaseResource(ulong resourceId)
	{
		// If GetRes returns null for this id, the method does nothing.
		ResourceHandle res = ResourceManager.GetRes(resourceId);
		if (res != null)
		{
			res.ReleaseDirect();
		}
	}

	private static IEnumerator LoadObjectByKey(string name, ulong resourceId, Action<ulong, UnityEngine.Object> callback)
	{
		FormLoadEnumerator routine = new FormLoadEnumerator();
		routine.KeySuffix = name;
		routine.RequestId = resourceId;
		routine.Callback = callback;
		return routine;
	}

	private sealed partial class PreloadRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Set by LoadRawData and overwritten with the prefixed name on the first MoveNext, so it
		/// holds the raw name only until the routine starts.
		/// </summary>
		internal string AssetName;

		/// <summary>
		/// The caller's callback; it is copied into the request object, which is what actually
		/// invokes it.
		/// </summary>
		internal Action<ulong, ResourceHandle, object> Callback;

		/// <summary>
		/// Value yielded to the coroutine runner. After the first step it is the Coroutine for the
		/// nested load, so Unity waits for that load before calling MoveNext again.
		/// </summary>
		internal object Current;

		/// <summary>
		/// Set by Dispose; checked after the nested load starts and keeps the routine from
		/// advancing to state 1.
		/// </summary>
		internal bool IsDisposed;

		/// <summary>
		/// 0 before the first step, 1 while waiting on the nested load, and -1 once finished or
		/// disposed.
		/// </summary>
		internal int State;

		/// <summary>
		/// Created on the first step and kept so that the delegate handed to the nested load stays
		/// tied to this routine's key and callback.
		/// </summary>
		private PreloadRoutine.CardDataRequest Request;

		/// <summary>
		/// Hand-written two-step state machine: step 0 starts the nested load and yields, and step
		/// 1 ends the routine.
		/// </summary>
		public bool MoveNext36()
		{
			int state = State;
			// State is cleared before any work, so if a step throws, the routine is left finished
			// instead of repeating that step.
			State = -1;
			switch (state)
			{
			case 0:
				Request = new PreloadRoutine.CardDataRequest();
				Request.Callback = Callback;
				// Every PreloadRoutine gets the same packed key, so callers cannot tell two
				// raw-data loads apart by the key alone.
				Request.Key = ResourceHandle.PackKeyLayoutA(95u, 6u, 0u, 4u, 0u);
				// The prefix is added here, not in LoadRawData; with asset name "A", the nested
				// load receives "userCardDataListA".
				AssetName = "userCardDataList" + AssetName;
				// Starting the load on ResourceManagerInstance and yielding the returned Coroutine
				// makes this routine pause until the nested load finishes.
				Current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadUserCardData(AssetName, Request.Key, new Action<ResourceHandle, string>(Request.DispatchJson18)));
				if (!IsDisposed)
				{
					State = 1;
				}
				// Returns true even when disposed, so the runner still receives this one Current
				// value; State left at -1 then makes the next call return false.
				return true;
			// Reached after the nested load finishes; nothing remains to do, so the routine ends.
			case 1:
				State = -1;
				break;
			}
			// Any other state, including -1 after completion or Dispose, ends iteration at once.
			return false;
		}

		/// <summary>
		/// Routes the standard enumerator step to MoveNext36.
		/// </summary>
		bool IEnumerator.MoveNext() => MoveNext36();

		object IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}

		/// <summary>
		/// Turns the loaded json into an object for the user's callback, under the routine's key.
		/// </summary>
		private sealed class CardDataRequest
		{
			internal Action<ulong, ResourceHandle, object> Callback;

			internal ulong Key;

			/// <summary>
			/// With no callback the JSON is never parsed. Otherwise MiniJSON deserializes it and
			/// the result is passed on with the stored key and the handle.
			/// </summary>
			internal void DispatchJson18(ResourceHandle handle, string json)
			{
				if (Callback != null)
				{
					Callback(Key, handle, MiniJSON.Json.Deserialize(json));
				}
			}
		}

		/// <summary>
		/// Marks the routine finished so a later MoveNext returns false. It does not stop a nested
		/// load already started on the ResourceManager.
		/// </summary>
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		/// <summary>
		/// The routine cannot be rewound; create a new one through LoadRawData instead.
		/// </summary>
		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns the same value as the non-generic Current.
		/// </summary>
		object IEnumerator<object>.Current
		{
			get
			{
				return Current;
			}
		}
	}
}
