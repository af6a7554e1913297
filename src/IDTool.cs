/// <summary>
/// Model id arithmetic: ids are kind*100 + level, e.g. 305 is kind 3 at level 5.
/// </summary>
public static class IDTool
{
    public static int GetLevel(int id)
    {
        return id % 100;
    }

    public static int GetModleKind(int id)
    {
        return id / 100;
    }

    /// <summary>
    /// Steps shown on an HP bar: one per health point, at least one (SetStep shows the first
    /// step-count children of the bar).
    /// </summary>
    public static int GetHPStep(int hp)
    {
        return hp < 1 ? 1 : hp;
    }
}
