// Stand-in for the Unity engine's RenderSettings: fog settings are only stored (no engine here).
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static Color ambientLight { get; set; } = Color.gray;
    }
}
