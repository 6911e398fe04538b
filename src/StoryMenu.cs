using UnityEngine;

public class StoryMenu : MonoBehaviour
{
}
