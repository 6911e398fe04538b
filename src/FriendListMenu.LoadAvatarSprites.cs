/*
 * Loads avatar sprites for at most batchSize entries, one at a time, storing each result in
 * followerSprites at its entry index and recording every loaded id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FriendListMenu : BaseMenu {

    private IEnumerator LoadAvatarSprites(List<UserProfileRecord> entries, int batchSize) {
        int endIndex = 0;
        // Clamps to the list size: 12 entries with batchSize 5 gives 5.
        if (entries.Count > batchSize) {
            endIndex = batchSize;
        } else {
            endIndex = entries.Count;
        }

        for (int index = 0; index < endIndex; index++) {
            yield return StartCoroutine(SpriteLoader.LoadSpriteByIdCached(entries[index].CardId, new Action<ulong, ResourceHandle, Sprite>((id, handle, sprite) => {
                if (sprite != null) {
                    this.followerSprites[index] = sprite;
                }
                // Recorded even when no sprite arrived.
                this.pendingImageIds.Add(id);
            })));
        }
    }
}
