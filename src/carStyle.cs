/// <summary>
/// Three colours each appear in NoMove (0–2), Move (3–5) and Cross (6–8) groups, and CollisionCar
/// is 9.
/// </summary>
public enum carStyle
{
    NoMoveBlueCar,
    NoMoveRedCar,
    NoMoveWhiteCar,
    MoveBlueCar,
    MoveRedCar,
    MoveWhiteCar,
    CrossBlueCar,
    CrossRedCar,
    CrossWhiteCar,
    CollisionCar,
}
