// Stand-in for the Unity engine's Component: a part of a GameObject (no engine here).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner?.transform;
        public override string name { get => owner?.name; set => owner.name = value; }
        public bool CompareTag(string tag) => owner.CompareTag(tag);

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => owner.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => owner.GetComponentsInChildren<T>(includeInactive);

        public void SendMessage(string methodName) => owner.SendMessage(methodName);

        /// <summary>Instantiate: takes the serialized state of <paramref name="source"/>; references found in
        /// <paramref name="map"/> (the copied tree) are replaced by their copies.</summary>
        internal virtual void CopyFrom(Component source, System.Collections.Generic.Dictionary<Object, Object> map)
            => Cloner.CopyFields(source, this, map);
    }
}
