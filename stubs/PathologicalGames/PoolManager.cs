// Stand-in for PathologicalGames' PoolManager (the PoolManager asset's global list of spawn pools).
namespace PathologicalGames
{
    public static class PoolManager
    {
        /// <summary>The pools by name; asking for a name not there makes that pool.</summary>
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }
}
