// Stand-in for the Unity engine's ExecuteInEditMode attribute (no engine here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditModeAttribute : Attribute { }
}
