using UnityEngine;

/// <summary>
/// The play scene's holder of pooled objects (EnemyPool keeps them under this object).
/// </summary>
public class PoolPlayer : MonoBehaviour
{
    public static PoolPlayer Instance;

    void Awake()
    {
        Instance = this;
    }

    public GameObject GetObj()
    {
        return gameObject;
    }
}
