// Stand-in for Unity UI Extensions' HorizontalScrollSnap (namespace UnityEngine.UI.Extensions): the
// pages are the children of the ScrollRect's content; going to a page moves the scroll there.
namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        private int currentPage;

        private ScrollRect Scroll => GetComponent<ScrollRect>();

        public int NumberOfPages => Scroll.content == null ? 0 : Scroll.content.childCount;

        public void GetCurrentPage(out int page) => page = currentPage;

        public void GoToScreen(int screenIndex)
        {
            if (screenIndex < 0 || screenIndex >= NumberOfPages) return;
            currentPage = screenIndex;
            Scroll.horizontalNormalizedPosition = NumberOfPages > 1 ? (float)screenIndex / (NumberOfPages - 1) : 0f;
        }
    }
}
