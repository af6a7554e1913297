// Stand-in for the Unity engine's Screen: a fixed 1280x720 landscape screen (no engine here).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }
}
