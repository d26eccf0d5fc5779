/*
 * Moves this object each frame to the board corner of the seat whose turn it is, at x and z of ±27
 * and a height of 0.1.
 */
using UnityEngine;

[System.Serializable]
public class selection : MonoBehaviour
{
public void Update () 
{


if (Game_Control.turn == 1) {
		this.transform.position =  new Vector3(27,0.1f,27);
	} else if (Game_Control.turn == 2) {
		this.transform.position  = new Vector3(27,0.1f,-27);	
	} else if (Game_Control.turn == 3) {
		this.transform.position  = new Vector3(-27,0.1f,-27);
	} else if (Game_Control.turn == 4) {
		this.transform.position = new Vector3(-27,0.1f,27);
	}
		
}

}
