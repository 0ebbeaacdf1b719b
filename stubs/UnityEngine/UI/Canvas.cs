// Stand-in for the canvas components: Canvas and CanvasGroup (UnityEngine), CanvasScaler and
// GraphicRaycaster (UnityEngine.UI). They hold their settings; nothing is drawn or raycast.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        private float alphaValue = 1f;

        public float alpha { get => alphaValue; set => alphaValue = Mathf.Clamp01(value); }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour { }

    public class GraphicRaycaster : BaseRaycaster { }
}
