using UnityEngine;

public class CharaIcon : MonoBehaviour
{
}
