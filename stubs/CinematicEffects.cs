// Stand-in for the renderer's cinematic image effects (UnityStandardAssets.CinematicEffects): nothing is drawn, the
// level only switches them on and off.
namespace UnityStandardAssets.CinematicEffects
{
    public class Bloom : UnityEngine.MonoBehaviour { }

    public class TonemappingColorGrading : UnityEngine.MonoBehaviour { }
}
