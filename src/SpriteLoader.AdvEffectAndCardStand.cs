/*
 * Coroutines that build a packed resource key and an asset path, then yield on the shared
 * handle-based loaders, which report results through callbacks. The card stand loader falls back
 * to card id 1 when the asked-for sprite is missing.
 */
using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
  public static IEnumerator LoadAdvEffect(
    uint id,
    string assetName,
    Action<ulong, UnityEngine.Object> onLoaded)
  {
    ulong key = 0ul;
    key = ResourceHandle.PackKeyLayoutD(38u, 28u, id, 3u, 2u);
    assetName = "adv_effect/" + assetName;
    yield return (object) ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadObjectByHandle(assetName, key, onLoaded));
  }

  public static IEnumerator LoadCardStandSprite(
    uint cardId,
    Action<ulong, ResourceHandle, Sprite> onLoaded)
  {
    ulong key = 0ul;
    key = ResourceHandle.PackKeyLayoutD(25u, 6u, cardId, 6u, 3u);
    // The format pads the id to nine digits, so id 42 gives card_stand/ca_stand_000000042.
    string path = "card_stand/ca_stand_" + cardId.ToString("000000000");
    if (ResourceManager.loadType == ResourceManager.LoadSource.Downloaded)
    {
      string filePath = path;
      string extension = string.Empty;
      SpriteLoader.ResolveDownloadPaths(path, ref filePath, ref extension);
      // For downloaded files, existence is checked before loading, so only one load runs; key and
      // path are both rebuilt for id 1.
      if (!ResourceManager.IsFileExists(filePath, key, extension))
      {
        cardId = 1u;
        key = ResourceHandle.PackKeyLayoutD(25u, 6u, cardId, 6u, 3u);
        path = "card_stand/ca_stand_" + cardId.ToString("000000000");
      }
    }
    Sprite loadedSprite = (Sprite) null;
    // The wrapper keeps the sprite so the null check below can see what the load produced.
    yield return (object) ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(path, key, (handleKey, handle, sprite) =>
    {
      loadedSprite = sprite;
      onLoaded(handleKey, handle, sprite);
    }));
    // On this path onLoaded has already received the null result and is called a second time with
    // the id 1 sprite.
    if (ResourceManager.loadType != ResourceManager.LoadSource.Downloaded && (UnityEngine.Object) loadedSprite == (UnityEngine.Object) null)
    {
      cardId = 1u;
      key = ResourceHandle.PackKeyLayoutD(25u, 6u, cardId, 6u, 3u);
      path = "card_stand/ca_stand_" + cardId.ToString("000000000");
      yield return (object) ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(path, key, onLoaded));
    }
  }
}
