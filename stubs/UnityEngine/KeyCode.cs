// Stand-in for the Unity engine's KeyCode (the keys a phone or a test can press; no engine here).
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
    }
}
