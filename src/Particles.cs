/*
 * Destroys its own game object four seconds after it starts.
 */
using System;
using UnityEngine;

[Serializable]
public class Particles : MonoBehaviour
{
    public void Start()
    {
        Destroy(gameObject, 4);
    }

    public void Update()
    {
    }
}
