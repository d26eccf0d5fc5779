using System;
using UnityEngine;

/// <summary>
/// This eases the local yaw toward the angle set for the current turn, holding pitch at 350 and
/// roll at 0.
/// </summary>
[Serializable]
public class Camera_center : MonoBehaviour
{
    public int[] angles;

    public void Update()
    {
        float y = transform.localEulerAngles.y;
        // angles is indexed by turn (1 to 4), so it needs five entries. The yaw turns the short way
        // round, also where the angle wraps past 360.
        transform.localEulerAngles = new Vector3(350.0f, Mathf.LerpAngle(y, angles[Game_Control.turn], Time.deltaTime * 2.0f), 0);
    }
}
