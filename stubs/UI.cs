// Stand-in for the Unity engine's UI (not the engine): a label keeps its text, nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
