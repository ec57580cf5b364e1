// Stand-in for Unity's UI text: a string and its colour; the console host prints it.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }
}
