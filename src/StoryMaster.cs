using UnityEngine;

public class StoryMaster : MonoBehaviour
{
}
