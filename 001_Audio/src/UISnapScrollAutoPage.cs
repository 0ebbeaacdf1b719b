/*
 * Pages a horizontal snap scroll automatically. Update adds up time while the user is not dragging
 * and moves to the next page once more than two seconds have passed, wrapping to the first page
 * after the last. Drag begin and end pause and resume the paging, and the timer is reset while
 * dragging.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class UISnapScrollAutoPage : MonoBehaviour, IBeginDragHandler, IEventSystemHandler, IEndDragHandler
{
    public ScrollRect scroll;
    public HorizontalScrollSnap scrollSnap;
    private float timer = 0;
    private float timeToChangeScreen = 2;
    private bool dragging;

    private void Update()
    {
        if (!dragging)
        {
            timer += Time.deltaTime;
        }
        else
        {
            timer = 0;
        }
        if (timer > timeToChangeScreen)
        {
            timer = 0;
            int currentPage;
            scrollSnap.GetCurrentPage(out currentPage);
            // Example: with 4 pages, on page 3 currentPage becomes -1, so the next call goes to
            // page 0.
            if (currentPage >= scrollSnap.NumberOfPages - 1)
            {
                currentPage = -1;
            }
            scrollSnap.GoToScreen(currentPage + 1);
        }

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        dragging = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        dragging = false;
    }
}
