// Stand-in for PathologicalGames' SpawnPoolsDict (PoolManager.Pools).
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPoolsDict
    {
        readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        /// <summary>The pool of that name; if there is none (or it was destroyed with its scene) a
        /// GameObject of that name carrying a new SpawnPool is made.</summary>
        public SpawnPool this[string poolName]
        {
            get
            {
                if (pools.TryGetValue(poolName, out SpawnPool pool) && pool != null) return pool;
                return Create(poolName);
            }
        }

        SpawnPool Create(string poolName)
        {
            SpawnPool pool = new GameObject(poolName).AddComponent<SpawnPool>(); // its Awake adds it here
            pool.poolName = poolName;
            pools[poolName] = pool;
            return pool;
        }

        internal void Add(SpawnPool pool) { pools[pool.poolName] = pool; }
    }
}
