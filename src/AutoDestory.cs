using UnityEngine;

/// <summary>
/// Destroys its GameObject LifeTime seconds after it starts.
/// </summary>
public class AutoDestory : MonoBehaviour
{
    public float LifeTime;

    void Start()
    {
        Destroy(gameObject, LifeTime);
    }
}
