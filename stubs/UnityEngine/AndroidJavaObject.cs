// Stand-in for the Unity engine's AndroidJavaObject: there is no Android device, calls are logged and nothing answers.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Debug.Log("AndroidJavaObject: new " + className + " (no Android device)");
        }

        public void Call(string methodName, params object[] args) => Log("Call", methodName);
        public T GetStatic<T>(string fieldName) { Log("GetStatic", fieldName); return Nothing<T>(fieldName); }

        // A Java object asked for is an inert one (so `GetStatic<AndroidJavaObject>("currentActivity").Call(...)`
        // works and never answers); any other value is its default.
        static T Nothing<T>(string member)
            => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(member) : default(T);

        void Log(string what, string member) => Debug.Log("AndroidJava " + what + " " + className + "." + member + " (no Android device)");
    }
}
