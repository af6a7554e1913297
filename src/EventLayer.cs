/// <summary>
/// Its five members are numbered 0 to 4 in declaration order, with EveryThing as 0.
/// </summary>
public enum EventLayer
{
    EveryThing,
    UI,
    Dialog,
    SecondDialog,
    ThirdDialog
}
