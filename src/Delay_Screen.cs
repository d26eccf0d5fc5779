/*
 * Resets the shared timer and the time scale on wake, then loads scene index 1 once more than 6.5
 * seconds have passed.
 */
using UnityEngine;

[System.Serializable]
public class Delay_Screen : MonoBehaviour
{
	[System.NonSerialized]
	public static float timer;
	
	public void Awake ()
	{
		timer = 0;
		Time.timeScale = 1;
	}


	public void Start ()
	{

	}

	public void Update ()
	{
		timer += Time.deltaTime;
	
	
		if (timer > 6.5f) {
		
			Application.LoadLevel (1);
		
		}
	}
	
	
}
