using UnityEngine;

[System.Serializable]
public class Delay_Screen : MonoBehaviour
{
	[System.NonSerialized]
	public static float a;
	
	public void Awake ()
	{
		a =0;
		// Restores normal speed in case an earlier scene left time paused.
		Time.timeScale = 1;
	}


	public void Start ()
	{

	}

	public void Update ()
	{
		a += Time.deltaTime;
	
	
		// The splash shows for 6.5 seconds, then the menu scene loads.
		if (a > 6.5f) {
		
			Application.LoadLevel (1);
		
		}
	}
	
	
}
