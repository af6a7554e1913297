// Stand-in for the Unity engine's AndroidJavaClass: there is no Android device, calls are logged and nothing answers.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
