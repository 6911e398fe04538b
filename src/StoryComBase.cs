/*
 * Base for story components; the tap-to-end-text hook does nothing unless a subclass overrides it.
 */
using UnityEngine;

public abstract class StoryComBase : MonoBehaviour
{
	public virtual void OnTouchTextEnd()
	{
	}
}
