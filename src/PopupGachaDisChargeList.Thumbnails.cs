/*
 * Coroutines that fill thumbnail slots by walking emission groups from a given group and item,
 * loading each reward sprite one at a time, storing it in consecutive slots and recording each
 * loaded id in thumbnailIds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public partial class PopupGachaDisChargeList : PopupBase
{

	private IEnumerator LoadRightThumbnails(List<EmissionTable> groups, int slotIndex, int startGroup, int startItem)
	{
		for (int group = startGroup; group < groups.Count; group++)
		{
			for (int item = startItem; item < groups[group].Emissions.Count; item++)
			{
				// Waiting on each load before the next keeps slotIndex in step with emission
				// order.
				yield return StartCoroutine(SpriteLoader.LoadSpriteByIdCached(groups[group].Emissions[item].RewardValue, (id, handle, sprite) =>
				{
					rightLayout.Z = slotIndex;
					rightItems[slotIndex].SetThumnail(sprite, groups[group].Emissions[item].RewardValue);
					thumbnailIds.Add(id);
					slotIndex++;
				}));
			}
			// Only the starting group resumes at startItem; later groups begin at their first
			// emission.
			startItem = 0;
		}
	}

	private IEnumerator LoadLeftThumbnails(List<EmissionTable> groups, int slotIndex, int startGroup, int startItem)
	{
		for (int group = startGroup; group < groups.Count; group++)
		{
			// firstCursor tracks the group and item currently being loaded.
			firstCursor.X = group;

			for (int item = startItem; item < groups[group].Emissions.Count; item++)
			{
				firstCursor.Y = item;
				yield return StartCoroutine(SpriteLoader.LoadSpriteByIdCached(groups[group].Emissions[item].RewardValue, (id, handle, sprite) =>
				{
					firstColumnItems[slotIndex].SetThumnail(sprite, groups[group].Emissions[item].RewardValue);
					thumbnailIds.Add(id);
					slotIndex++;
				}));
			}
			startItem = 0;
		}
	}

}
