// Stand-in for the image effects: the standard assets' colour correction, a behaviour that is on
// or off, and the SSAA package, named by a using line only.
namespace SSAA { }

namespace UnityStandardAssets.ImageEffects
{
    public class ColorCorrectionCurves : UnityEngine.MonoBehaviour { }
}
