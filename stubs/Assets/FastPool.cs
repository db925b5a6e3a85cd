// Stand-in for the FastPool asset: one pool per prefab that hands out inactive clones again before making new ones.
using System.Collections.Generic;
using UnityEngine;

public class FastPool
{
    readonly GameObject prefab;
    readonly List<GameObject> free = new List<GameObject>();

    public FastPool(GameObject prefab)
    {
        this.prefab = prefab;
    }

    public GameObject FastInstantiate()
    {
        // Clones destroyed meanwhile (a scene change) are forgotten.
        free.RemoveAll(go => go == null);
        if (free.Count > 0)
        {
            GameObject reused = free[free.Count - 1];
            free.RemoveAt(free.Count - 1);
            reused.SetActive(true);
            return reused;
        }
        return (GameObject)Object.Instantiate(prefab);
    }

    public void FastDestroy(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        go.SetActive(false);
        if (!free.Contains(go))
        {
            free.Add(go);
        }
    }
}

public static class FastPoolManager
{
    static readonly Dictionary<GameObject, FastPool> pools = new Dictionary<GameObject, FastPool>();

    public static FastPool GetPool(GameObject prefab, bool createIfNotExists = true)
    {
        FastPool pool;
        if (!pools.TryGetValue(prefab, out pool) && createIfNotExists)
        {
            pool = new FastPool(prefab);
            pools[prefab] = pool;
        }
        return pool;
    }
}
