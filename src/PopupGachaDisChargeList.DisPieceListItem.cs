/*
 * Loads each emission reward's sprite in turn into the first-column thumbnails, resuming from a
 * given table, entry and image index and recording the position reached in firstCursor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ポップアップガチャ排出リスト.
/// </summary>
public partial class PopupGachaDisChargeList : PopupBase
{
	/// <summary>
	/// ガチャアイテムリストの獲得.
	/// </summary>
	IEnumerator GetDisPieceListItem(List<EmissionTable> list, int imageCount, int tabCount, int itemCount)
    {
		for (int i = tabCount; i < list.Count; i++)
		{
			firstCursor.X = i;
			for (int j = itemCount; j < list[i].Emissions.Count; j++)
			{
				firstCursor.Y = j;
				// Yielding waits for each load before moving on, so thumbnails fill in order.
				yield return StartCoroutine(SpriteLoader.LoadSpriteByIdCached(list[i].Emissions[j].RewardValue, (obj, asset, sprite) =>
				{
					firstCursor.Z = imageCount;

					firstColumnItems[imageCount].SetThumnail(sprite, list[i].Emissions[j].RewardValue);
					thumbnailIds.Add(obj);

					imageCount++;
				}));
			}
			// Only the starting table resumes mid-list; each later table starts from its first
			// entry.
			itemCount = 0;
		}
    }
}
