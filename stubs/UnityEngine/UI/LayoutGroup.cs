// Stand-in for the Unity engine (headless): layout groups. No layout is computed; they keep
// their settings.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class LayoutGroup : UIBehaviour { }

    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 spacing;
    }
}
