/// <summary>
/// Three game modes with explicit values 0 to 2, fixed regardless of the order of the members.
/// </summary>
public enum GameMode
{
    FreeFlight = 0,
    DogFight = 1,
    AerialWar = 2,
}
