// Stand-in for the renderer's image effects (UnityStandardAssets.ImageEffects and the RadialBlur
// effect): there is no renderer here, so each is a plain camera component that can be enabled and
// disabled.
namespace UnityStandardAssets.ImageEffects
{
    using UnityEngine;

    public class DepthOfFieldDeprecated : MonoBehaviour
    {
    }

    public class MotionBlur : MonoBehaviour
    {
    }

    public class VignetteAndChromaticAberration : MonoBehaviour
    {
    }

    public class ColorCorrectionCurves : MonoBehaviour
    {
        public float saturation = 1f;
    }
}

public class RadialBlur : UnityEngine.MonoBehaviour
{
}
