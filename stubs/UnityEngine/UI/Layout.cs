// Stand-in for UnityEngine.UI layout and scrolling: ILayoutController, AspectRatioFitter and
// ScrollRect hold their settings; nothing is laid out.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface ILayoutController
    {
        void SetLayoutHorizontal();
        void SetLayoutVertical();
    }

    public class AspectRatioFitter : UIBehaviour, ILayoutController
    {
        public float aspectRatio { get; set; } = 1f;

        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content { get; set; }
        public float horizontalNormalizedPosition { get; set; }
    }
}
