/// <summary>
/// This internal interface exposes a single read-only boolean, isSingletonObject, to code in this
/// assembly.
/// </summary>
internal interface ISingletonMonoBehaviour
{
    bool isSingletonObject { get; }
}
