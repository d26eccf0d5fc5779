using System;
using UnityScript.Lang;
using UnityEngine;

using Object = UnityEngine.Object;

/// <summary>
/// This eases the local yaw toward the angle set for the current turn, holding pitch at 350 and
/// roll at 0.
/// </summary>
[Serializable]
public class Camera_center : MonoBehaviour
{
    public Camera_center()
    {
    }

    public int[] angles;

    public new void Update()
    {
        float y = transform.localEulerAngles.y;
        // angles is indexed by turn (1 to 4), so it needs five entries. Lerping raw Euler values
        // can take the long way round when the angle wraps past 360.
        transform.localEulerAngles = Vector3.Lerp(new Vector3(350.0f, y, 0), new Vector3(350.0f, angles[Game_Control.turn], 0), Time.deltaTime * 2.0f);
    }
}
