// Stand-in for the Unity engine's TextAsset: the text of a Resources file (no engine here).
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text ?? ""; }

        public string text { get; }
        public override string ToString() => text;
    }
}
