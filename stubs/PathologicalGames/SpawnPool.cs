// Stand-in for PathologicalGames' SpawnPool: reuses despawned instances instead of building new ones.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        /// <summary>The name the pool is found under in PoolManager.Pools (its GameObject's name).</summary>
        public string poolName;

        readonly Dictionary<string, List<Transform>> despawned = new Dictionary<string, List<Transform>>();
        readonly Dictionary<Transform, string> prefabOf = new Dictionary<Transform, string>();
        readonly Dictionary<string, (Vector3 pos, Quaternion rot, Vector3 scale)> prefabPose = new Dictionary<string, (Vector3, Quaternion, Vector3)>();
        readonly Dictionary<string, int> made = new Dictionary<string, int>();

        void Awake()
        {
            poolName = gameObject.name;
            PoolManager.Pools.Add(this);
        }

        public Transform Spawn(string prefabName) { return Spawn(prefabName, null); }

        /// <summary>A despawned instance of the prefab, else a new one (Resources.Load + Instantiate; a name
        /// without a prefab gives a blank GameObject), named like PoolManager's ("CrossRoad001"), active,
        /// under the parent (or the pool), at the prefab's local position, rotation and scale.</summary>
        public Transform Spawn(string prefabName, Transform parent)
        {
            Transform inst = TakeDespawned(prefabName) ?? Build(prefabName);
            var pose = prefabPose[prefabName];
            inst.parent = parent != null ? parent : transform;
            inst.localPosition = pose.pos;
            inst.localRotation = pose.rot;
            inst.localScale = pose.scale;
            inst.gameObject.SetActive(true);
            return inst;
        }

        /// <summary>Deactivates the instance and keeps it, under the pool, for the next Spawn of its prefab.</summary>
        public void Despawn(Transform instance)
        {
            if (instance == null || !prefabOf.TryGetValue(instance, out string prefabName))
            {
                Debug.LogWarning("SpawnPool " + poolName + ": " + (instance == null ? "null" : instance.name) + " was not spawned by this pool.");
                return;
            }
            if (despawned[prefabName].Contains(instance)) return;
            instance.gameObject.SetActive(false);
            instance.parent = transform;
            despawned[prefabName].Add(instance);
        }

        Transform TakeDespawned(string prefabName)
        {
            if (!despawned.TryGetValue(prefabName, out List<Transform> list)) return null;
            list.RemoveAll(t => t == null); // destroyed meanwhile
            if (list.Count == 0) return null;
            Transform inst = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
            return inst;
        }

        Transform Build(string prefabName)
        {
            GameObject prefab = Resources.Load(prefabName) as GameObject;
            GameObject go = prefab != null ? Object.Instantiate(prefab) : new GameObject(prefabName);
            made.TryGetValue(prefabName, out int n);
            made[prefabName] = ++n;
            go.name = prefabName + n.ToString("000");
            Transform inst = go.transform;
            if (!prefabPose.ContainsKey(prefabName)) prefabPose[prefabName] = (inst.localPosition, inst.localRotation, inst.localScale);
            if (!despawned.ContainsKey(prefabName)) despawned[prefabName] = new List<Transform>();
            prefabOf[inst] = prefabName;
            return inst;
        }
    }
}
