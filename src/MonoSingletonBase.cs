using UnityEngine;

/// <summary>
/// Scene singleton: Instance is the one in the scene, else a new GameObject carrying T.
/// </summary>
public abstract class MonoSingletonBase<T> : MonoBehaviour where T : MonoSingletonBase<T>
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)Object.FindObjectOfType(typeof(T));
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return instance;
        }
    }

    public abstract void Init();
}
