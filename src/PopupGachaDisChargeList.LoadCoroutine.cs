/*
 * Loads reward thumbnails for each emission of each table in turn and fills consecutive right-side
 * item slots, starting at the slot given by index and mirroring the current group, item and slot
 * into rightLayout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public partial class PopupGachaDisChargeList : PopupBase
{
    IEnumerator LoadCoroutine(List<EmissionTable> gachaList, int index, int startGroup, int startItem)
    {
        for (var j = startGroup; j < gachaList.Count; ++j)
        {
            rightLayout.X = j;

            for (var k = startItem; k < gachaList[j].Emissions.Count; ++k)
            {
                rightLayout.Y = k;
                // Each load is awaited before the next starts, so callbacks fill slots in list
                // order.
                yield return StartCoroutine(SpriteLoader.LoadSpriteByIdCached(gachaList[j].Emissions[k].RewardValue,
                                                                       delegate(ulong incomeThumbnailRef, ResourceHandle thumbnailType, Sprite thumbnialSprite) {
                    rightLayout.Z = index;
                    rightItems[index].SetThumnail(thumbnialSprite, gachaList[j].Emissions[k].RewardValue);
                    thumbnailIds.Add(incomeThumbnailRef);
                    // The slot advances only when the callback runs.
                    index = index + 1;
                }));
            }
            // startItem applies only to the first group. With startGroup 2 and startItem 3, group
            // 2 begins at emission 3 and group 3 at emission 0.
            startItem = 0;
        }
    }
}
