// Stand-in for the Unity engine's DisallowMultipleComponent attribute (no engine here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponentAttribute : Attribute { }
}
