// Stand-in for the standard assets' camera image effects (SepiaTone, Blur): no picture is filtered.
// The components keep their settings and enabled state.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class SepiaTone : MonoBehaviour { }

    public class Blur : MonoBehaviour
    {
        public int iterations = 3;
    }
}
