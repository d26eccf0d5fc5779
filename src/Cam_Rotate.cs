/*
 * Once a winner is set, aims the camera at that seat's transArray entry and parents itself to it.
 * It drives forward while farther than dist and spins that transform about its y axis.
 */
using System;
using UnityEngine;

[Serializable]
public class Cam_Rotate : MonoBehaviour
{
    public Cam_Rotate()
    {
        damping = 6.0f;
    }

    public Transform target;
    public float damping;
    public float dist;
    /// <summary>
    /// Indexed by winner 1 to 4, so it needs five entries.
    /// </summary>
    public Transform[] transArray;

    public void Start()
    {
        target = null;
    }

    public void LateUpdate()
    {
        if (Game_Control.winner != 0)
        {
            target = transArray[Game_Control.winner];
            transform.parent = transArray[Game_Control.winner];
        }
        if (Game_Control.winner != 0)
        {
            if (target != null)
            {
                Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
                // Slerp closes a damping × deltaTime fraction of the gap each frame: damping 6 at
                // 60 fps closes about a tenth.
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
                float distance = Vector3.Distance(transform.position, transArray[Game_Control.winner].position);
                if (distance > dist)
                {
                    transform.Translate(0, 0, 50 * Time.deltaTime);
                }
                transArray[Game_Control.winner].Rotate(0, 20 * Time.deltaTime, 0);
            }
        }
    }
}
