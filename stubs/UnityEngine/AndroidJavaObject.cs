// Stand-in for the Unity engine's AndroidJavaObject: there is no Android device, calls are logged and nothing answers.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Debug.Log("AndroidJavaObject: new " + className + " (no Android device)");
        }

        public void Call(string methodName, params object[] args) => Log("Call", methodName);
        public T Call<T>(string methodName, params object[] args) { Log("Call", methodName); return Nothing<T>(methodName); }
        public void CallStatic(string methodName, params object[] args) => Log("CallStatic", methodName);
        public T CallStatic<T>(string methodName, params object[] args) { Log("CallStatic", methodName); return Nothing<T>(methodName); }
        public T Get<T>(string fieldName) { Log("Get", fieldName); return Nothing<T>(fieldName); }
        public void Set<T>(string fieldName, T value) => Log("Set", fieldName);
        public T GetStatic<T>(string fieldName) { Log("GetStatic", fieldName); return Nothing<T>(fieldName); }
        public void SetStatic<T>(string fieldName, T value) => Log("SetStatic", fieldName);
        public void Dispose() { }

        // A Java object asked for is an inert one (so `GetStatic<AndroidJavaObject>("currentActivity").Call(...)`
        // works and never answers); any other value is its default.
        static T Nothing<T>(string member)
            => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(member) : default(T);

        void Log(string what, string member) => Debug.Log("AndroidJava " + what + " " + className + "." + member + " (no Android device)");
    }
}
