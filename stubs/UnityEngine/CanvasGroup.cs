// Stand-in for the Unity engine (headless): CanvasGroup, the group settings of a UI subtree.
// UnityEngine.UI.Selectable reads interactable from the groups above it.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts = true;
        public bool interactable = true;
    }
}
