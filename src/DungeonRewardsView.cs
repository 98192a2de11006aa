/*
 * Creates the lineup view that the rewards panel hosts, placed under a chosen parent object.
 */
using UnityEngine;

public class DungeonRewardsView : MonoBehaviour
{
    [SerializeField]
    GameObject lineupViewTop;

    [SerializeField]
    Prefab lineupViewPrefab;

    public LineupView InitializeAndGetLineupView()
    {
        // Each call instantiates a new copy of the prefab under lineupViewTop and returns its
        // LineupView component.
        return NGUIUtility.InstantiateGetComponent<LineupView>(lineupViewTop, lineupViewPrefab.gameObject);
    }
}
