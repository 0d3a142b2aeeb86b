// Stand-in for the Unity engine (headless): the post-processing package's camera component.
// No effect is rendered; only enabled matters.
namespace UnityEngine.PostProcessing
{
    public class PostProcessingBehaviour : MonoBehaviour { }
}
