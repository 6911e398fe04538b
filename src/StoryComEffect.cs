using UnityEngine;

public class StoryComEffect : StoryComBase
{
}
