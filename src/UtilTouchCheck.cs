/*
 * A UI Graphic subclass that adds nothing beyond an empty constructor.
 */
using UnityEngine;
using UnityEngine.UI;

public class UtilTouchCheck : Graphic
{
	public UtilTouchCheck()
	{
	}
}
