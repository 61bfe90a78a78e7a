// Stand-in of Unity's UI Text: Unity can't run here; the text is only kept, not drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
