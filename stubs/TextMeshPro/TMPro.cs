// Stand-in for TextMeshPro (namespace TMPro): the game's files only import the namespace; its
// text component holds its text as Unity's UI text does.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.MaskableGraphic
    {
        public string text { get; set; } = "";
    }
}
