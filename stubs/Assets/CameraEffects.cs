// Stand-in for the camera effects (no renderer): UnityStandardAssets.ImageEffects.Antialiasing, BloomPro and Reaktion.JitterMotion, behaviours with `enabled` only.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Antialiasing : MonoBehaviour
    {
    }
}

public class BloomPro : MonoBehaviour
{
}

namespace Reaktion
{
    public class JitterMotion : MonoBehaviour
    {
    }
}
