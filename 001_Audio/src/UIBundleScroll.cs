/*
 * Auto-scrolls a ScrollRect horizontally along an animation curve while the user is not dragging.
 * Ending a drag restarts progress at zero, and once progress passes 1 the isDraging flag is set,
 * which stops the animation until the next drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIBundleScroll : MonoBehaviour, IEndDragHandler, IEventSystemHandler, IBeginDragHandler
{
    public void OnBeginDrag(PointerEventData eventData)
    {
        this.isDraging = true;
    }
    
    public void OnEndDrag(PointerEventData eventData)
    {
        this.isDraging = false;
        this.currentTime = 0f;
    }

    private void Start()
    {
        this.mScroll = base.GetComponent<ScrollRect>();
        this.currentTime = 0f;
    }

    private void Update()
    {
        if (this.isDraging)
        {
            return;
        }
        float time = Mathf.Clamp01(this.side);
        // Worked example: if the curve value here is 1 and totalTime is 2, currentTime grows by
        // 0.5 per second and reaches 1 after 2 seconds.
        float progressPerSecond = Mathf.Abs(this.mCurve.Evaluate(time)) / this.totalTime;
        this.currentTime += Time.deltaTime * progressPerSecond;
        float scrollPosition = this.mCurve.Evaluate(Mathf.Clamp(this.currentTime, 0f, 1f));
        // Progress at exactly 0 leaves the scroll position where the user left it.
        if (this.currentTime > 0f)
        {
            this.mScroll.horizontalNormalizedPosition = scrollPosition;
        }
        if (this.currentTime > 1f)
        {
            this.isDraging = true;
        }
    }

    private ScrollRect mScroll;

    public AnimationCurve mCurve;

    public float totalTime;

    private float currentTime;

    private int side;

    private bool isDraging;
}
