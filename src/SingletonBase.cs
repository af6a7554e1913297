/// <summary>
/// Plain (non-MonoBehaviour) singleton: the one instance is created on first use.
/// </summary>
public class SingletonBase<T> where T : new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
