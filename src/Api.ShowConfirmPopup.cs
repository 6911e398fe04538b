/*
 * Coroutine that waits until no multi-select popup is open, then shows one whose choice passes the
 * selected index to the optional callback and closes it; it ends once the popup closes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class Api : SingletonMonoBehaviour< Api >
{
	private IEnumerator ShowConfirmPopup(
		string title,
		string message,
		string firstLabel,
		string secondLabel,
		Action< int > onSelected)
	{
		while (PopupMultiSelect.IsAnyPopupOpen)
		{
			yield return null;
		}

		// Null or empty labels are skipped, so when only the second label is set it becomes the
		// array's first entry.
		var optionLabels = new List< string >();
		if (!String.IsNullOrEmpty(firstLabel))
		{
			optionLabels.Add(firstLabel);
		}
		if (!String.IsNullOrEmpty(secondLabel))
		{
			optionLabels.Add(secondLabel);
		}

		var popup = PopupManager.ShowMultiSelect(
			title,
			message,
			(index, close) =>
			{
				if (onSelected != null)
				{
					onSelected(index);
				}
				close();
			},
			optionLabels.ToArray());
		PopupManager.SetFrontHierarchy(popup);

		yield return popup.WaitClose();
	}
}
