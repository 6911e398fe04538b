using UnityEngine;

public class ChapterSelectItem : MonoBehaviour
{
}
