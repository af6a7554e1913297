// Stand-in for the audio toolkit's SingletonMonoBehaviour<T>: one shared component of type T.
using UnityEngine;

public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    /// <summary>The T in the scene, else a new GameObject named after T carrying one.</summary>
    public static T Instance
    {
        get
        {
            if (instance == null) instance = Object.FindObjectOfType(typeof(T)) as T;
            if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
            return instance;
        }
    }
}
