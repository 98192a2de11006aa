using UnityEngine;

/// <summary>
/// プレハブの根元に付ける目印. [SerializeField] Prefab でプレハブを参照し, gameObject から生成する.
/// </summary>
public class Prefab : MonoBehaviour
{
}
