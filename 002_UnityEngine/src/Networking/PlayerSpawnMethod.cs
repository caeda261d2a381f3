/*
 * Names two spawn choices: Random, with value zero, and RoundRobin, with value one.
 */
namespace UnityEngine.Networking
{
    public enum PlayerSpawnMethod
    {
        Random = 0,
        RoundRobin = 1,
    }
}
