/// <summary>
/// Four AI states with explicit values 0 to 3, so each name keeps its number if members are
/// reordered.
/// </summary>
public enum AIState
{
    FlyForward = 0,
    Attack = 1,
    Evade = 2,
    EvadeCollision = 3,
}
