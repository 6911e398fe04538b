using UnityEngine;

public class StorySelectGroup : MonoBehaviour
{
}
