/*
 * Replaces its own GameObject in the scene with an instance of the assigned prefab, created in
 * Awake or on first access. The instance takes the placeholder's parent, name, local transform and
 * active state, and the placeholder object is then destroyed. The instance gets a new
 * PrefabPlaceholder that points at its own GameObject, so lookups through Instance or Get resolve
 * on the instance and do not instantiate again.
 */
using UnityEngine;

public class PrefabPlaceholder : MonoBehaviour
{
    [SerializeField]
    private Prefab prefab;

    public Prefab Prefab
    {
        get
        {
            return prefab;
        }
        set
        {
            prefab = value;

            // Creates an instance only if none exists yet; assigning a new prefab after creation
            // does not replace the existing instance.
            CreateInstance();
        }
    }

    public PrefabPlaceholder Instance
    {
        get
        {
            return PrefabInstance.GetComponent<PrefabPlaceholder>();
        }
    }

    private GameObject PrefabInstance
    {
        get
        {
            if( prefabInstance == null )
            {
                CreateInstance();
            }

            return prefabInstance;
        }
    }

    private GameObject prefabInstance;

    private void Awake()
    {
        CreateInstance();
    }

    public T Get<T>() where T : Component
    {
        return PrefabInstance.GetComponent<T>();
    }

    private void CreateInstance()
    {
        // Returning early when an instance exists keeps Awake, the setter and the lazy getter to a
        // single instantiation.
        if( prefab == null || prefab.gameObject == null || prefabInstance != null )
        {
            return;
        }

        prefabInstance = GameObject.Instantiate( prefab.gameObject ) as GameObject;

        if( prefabInstance != null )
        {
            // 再びPrefabPlaceholderがついたPrefabを作らないようにする対策
            prefabInstance.AddComponent<PrefabPlaceholder>();
            // The added component has no prefab set, so its own CreateInstance returns early;
            // pointing its prefabInstance at its own object makes its Get and Instance look there.
            prefabInstance.GetComponent<PrefabPlaceholder>().prefabInstance = prefabInstance;

            prefabInstance.transform.parent = gameObject.transform.parent;
            prefabInstance.transform.name = gameObject.name;

            prefabInstance.transform.localPosition = gameObject.transform.localPosition;
            prefabInstance.transform.localRotation = gameObject.transform.localRotation;
            prefabInstance.transform.localScale = gameObject.transform.localScale;

            Utility.SetActiveSelf( prefabInstance, Utility.IsActive( gameObject ) );

            Destroy( gameObject );
        }
    }
}
