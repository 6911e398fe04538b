/*
 * Loads card sprites for the first batch of follow-list entries one at a time, storing each sprite
 * at its entry's index in followListSprites and adding every returned image id to pendingImageIds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
    private IEnumerator LoadFollowListSprites(List<UserProfileRecord> entries, int batchSize)
    {
        int endIndex = 0;

        // Limits the batch to the list length. For example, with batchSize 5, 3 entries load 3
        // sprites and 8 entries load 5.
        if (entries.Count > batchSize)
        {
            endIndex = batchSize;
        }
        else
        {
            endIndex = entries.Count;
        }

        for (var index = 0; index < endIndex; index++)
        {
            var loadRoutine = StartCoroutine(SpriteLoader.LoadSpriteByIdCached(entries[index].GetCardId(),
                delegate(ulong imageId, ResourceHandle handle, Sprite sprite)
                {
                    if (sprite != null)
                    {
                        followListSprites[index] = sprite;
                    }

                    // The id is added even when no sprite came back.
                    pendingImageIds.Add(imageId);
                }));

            // Waiting here runs the loads one after another, so index does not advance until this
            // entry's load routine has finished.
            yield return loadRoutine;
        }
    }
}
