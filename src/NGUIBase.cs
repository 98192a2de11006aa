using UnityEngine;

/// <summary>
/// NGUIの共通基底クラス
/// </summary>
public class NGUIBase : MonoBehaviour
{
}
