using UnityEngine;

public class StoryComText : StoryComBase
{
}
