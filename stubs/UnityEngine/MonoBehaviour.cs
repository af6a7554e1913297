// Stand-in for the Unity engine's MonoBehaviour: the base of scripts, with coroutines and Invoke (no engine here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;
        [NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs the enumerator now up to its first yield, then once a frame after Update: yield null
        /// or a number waits a frame, WaitForSeconds waits scaled time, a nested IEnumerator or Coroutine is
        /// waited for, an AsyncOperation until done. Stops when the object is deactivated or destroyed.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Start(routine, null);

        /// <summary>Starts the named method (any access) as a coroutine; StopCoroutine(name) stops it.</summary>
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Scripts.FindMethod(GetType(), methodName, value != null);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name);
                return null;
            }
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
            return Start((IEnumerator)m.Invoke(this, args), methodName);
        }

        Coroutine Start(IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (destroyed || owner == null || !owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine, methodName);
            coroutines.Add(co);
            Engine.AddCoroutine(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(IEnumerator routine) => coroutines.FindAll(c => c.root == routine).ForEach(c => c.Stop());
        public void StopCoroutine(string methodName) => coroutines.FindAll(c => c.methodName == methodName).ForEach(c => c.Stop());
        public void StopAllCoroutines() { foreach (Coroutine c in coroutines.ToArray()) c.Stop(); }

        /// <summary>Calls the named method (any access) after time seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1f);

        /// <summary>Calls it after time seconds, then every repeatRate seconds until CancelInvoke.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
    }
}
