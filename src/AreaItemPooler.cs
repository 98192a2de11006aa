/*
 * Hands out and takes back pooled goal, flag and player marker objects for area tiles. Each kind
 * has its own ReuseHelper, built on first access from a factory that adds a prefab instance as a
 * child of this object, together with the shared Activate and Deactivate callbacks. Allocating
 * takes an object from a pool and registers it under the caller's parent. Deallocating passes it
 * back to the same pool, so each object must be returned through the method that matches the one
 * that allocated it.
 */
using UnityEngine;

public class AreaItemPooler : MonoBehaviour
{
    [SerializeField] private GameObject goalPrefab;
    [SerializeField] private GameObject flagPrefab;
    [SerializeField] private NGUITextureAnimation playerPrefab;
    
    /// <summary>
    /// Created on first use only, and every later access returns the same pool; Flags and Players
    /// follow the same pattern.
    /// </summary>
    private ReuseHelper<GameObject> Goals
    {
        get
        {
            if (_goals == null)
            {
                _goals = new ReuseHelper<GameObject>(() =>
                {
                    return NGUITools.AddChild(gameObject, goalPrefab);
                }, Activate, Deactivate);
            }
            return _goals;
        }
    }

    private ReuseHelper<GameObject> _goals;

    private ReuseHelper<GameObject> Flags
    {
        get
        {
            if (_flags == null)
            {
                _flags = new ReuseHelper<GameObject>(() =>
                {
                    return NGUITools.AddChild(gameObject, flagPrefab);
                }, Activate, Deactivate);
            }
            return _flags;
        }
    }

    private ReuseHelper<GameObject> _flags;
    
    private ReuseHelper<GameObject> Players
    {
        get
        {
            if (_players == null)
            {
                _players = new ReuseHelper<GameObject>(() =>
                {
                    // The player prefab is held through its NGUITextureAnimation component, so its
                    // GameObject is what gets instantiated.
                    GameObject child = NGUITools.AddChild(gameObject, playerPrefab.gameObject);
                    return child;
                }, Activate, Deactivate);
            }
            return _players;
        }
    }

    private ReuseHelper<GameObject> _players;

    private void Activate(GameObject go)
    {
        Utility.SetActiveSelf(go, true);
    }

    /// <summary>
    /// Registers the item back under this pooler's object before hiding it, the reverse of the
    /// registration done in AllocateItem.
    /// </summary>
    private void Deactivate(GameObject go)
    {
        NGUIUtility.RegisterChild(gameObject, go);
        Utility.SetActiveSelf(go, false);
    }

    public GameObject AllocateGoal(GameObject parent)
    {
        return AllocateItem(Goals, parent);
    }

    public void DeallocateGoal(GameObject obj)
    {
        DeallocateItem(Goals, obj);
    }

    public GameObject AllocateFlag(GameObject parent)
    {
        return AllocateItem(Flags, parent);
    }

    public void DeallocateFlag(GameObject obj)
    {
        DeallocateItem(Flags, obj);
    }

    public GameObject AllocatePlayer(GameObject parent)
    {
        return AllocateItem(Players, parent);
    }

    public void DeallocatePlayer(GameObject obj)
    {
        DeallocateItem(Players, obj);
    }

    /// <summary>
    /// Takes an object from the given pool and registers it under the parent, which the tile view
    /// passes as its own GameObject.
    /// </summary>
    private GameObject AllocateItem(ReuseHelper<GameObject> pool, GameObject parent)
    {
        GameObject go = pool.Create();
        NGUIUtility.RegisterChild(parent, go);
        return go;
    }

    private void DeallocateItem(ReuseHelper<GameObject> pool, GameObject item)
    {
        pool.Destroy(item);
    }
}
