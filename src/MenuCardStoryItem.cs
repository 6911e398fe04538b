using UnityEngine;

public class MenuCardStoryItem : MonoBehaviour
{
}
