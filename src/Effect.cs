/*
 * Destroys its game object _Lifetime seconds after the component starts.
 */
using UnityEngine;

public class Effect : MonoBehaviour {
    public float _Lifetime = 1.0f;

    void Start()
    {
        Destroy(gameObject, _Lifetime);
    }
}
