// Stand-in for the Unity engine's Behaviour: a component that can be enabled and disabled (no engine here).
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledState = true;

        /// <summary>Scripts get OnEnable/OnDisable when this changes on an active object.</summary>
        public bool enabled
        {
            get => enabledState;
            set
            {
                if (enabledState == value) return;
                enabledState = value;
                if (this is MonoBehaviour mb && owner != null && owner.activeInHierarchy && mb.awoken)
                    Scripts.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }
}
