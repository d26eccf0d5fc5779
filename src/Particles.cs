using System;
using UnityScript.Lang;
using UnityEngine;

using Object = UnityEngine.Object;

/// <summary>
/// Removes its GameObject four seconds after Start, ending the win particle effect.
/// </summary>
[Serializable]
public class Particles : MonoBehaviour
{
    public Particles()
    {
    }

    public new void Start()
    {
        Destroy(gameObject, 4);
    }

    public new void Update()
    {
    }
}
