// Stands in for Unity's Standard Assets image effects on the camera. They render, so here they are
// plain components holding the value the scripts drive.
namespace UnityStandardAssets.ImageEffects
{
    public class BloomAndFlares : UnityEngine.MonoBehaviour
    {
        public float bloomIntensity;
    }

    public class Twirl : UnityEngine.MonoBehaviour
    {
        public float angle;
    }
}
