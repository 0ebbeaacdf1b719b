// Stand-in for DOTween (namespace DG.Tweening): the game's screen files only import the namespace;
// Ease names the easing its callers ask for.
namespace DG.Tweening
{
    public enum Ease
    {
        OutBack
    }
}
