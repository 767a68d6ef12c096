using UnityEngine;

/// <summary>
/// Destroys its GameObject lifetime seconds after Start.
/// </summary>
public class Temporary : MonoBehaviour
{
    public float lifetime = 5f;

    // Use this for initialization
    void Start()
    {
        Destroy(gameObject, lifetime);
    }
}
