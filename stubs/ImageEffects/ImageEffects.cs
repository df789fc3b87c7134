// Stand-in for the camera image effects (renderer work, not rebuilt here): each keeps only whether it is enabled.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Bloom : MonoBehaviour
    {
    }

    public class CreaseShading : MonoBehaviour
    {
    }

    public class ScreenSpaceAmbientOcclusion : MonoBehaviour
    {
    }
}
