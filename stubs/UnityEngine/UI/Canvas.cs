// Stand-in for the canvas components: Canvas and CanvasGroup (UnityEngine), CanvasScaler and
// GraphicRaycaster (UnityEngine.UI). They hold their settings; nothing is drawn. The raycaster
// finds the graphics under a screen point.
using System.Collections.Generic;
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

    public class GraphicRaycaster : BaseRaycaster
    {
        // The active graphics below this object whose rect holds the point, top-most (drawn last)
        // first; rects are unrotated, in a screen-space overlay canvas (world position = screen point).
        public virtual void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Graphic[] graphics = GetComponentsInChildren<Graphic>();
            for (int i = graphics.Length - 1; i >= 0; i--)
            {
                if (!graphics[i].isActiveAndEnabled) continue;
                RectTransform rt = graphics[i].rectTransform;
                Vector3 p = rt.position, s = rt.lossyScale;
                Rect r = rt.rect;
                float x = eventData.position.x, y = eventData.position.y;
                if (x >= p.x + r.x * s.x && x <= p.x + (r.x + r.width) * s.x && y >= p.y + r.y * s.y && y <= p.y + (r.y + r.height) * s.y)
                    resultAppendList.Add(new RaycastResult { gameObject = graphics[i].gameObject, module = this });
            }
        }
    }
}
