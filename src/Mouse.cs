using UnityEngine;

[System.Serializable]
public class Mouse : MonoBehaviour
{
	 
	public Texture2D crosshairTexture;
	public bool isshow;
	
	public void Start () {

	}

	public void OnGUI () {
	
	        if (isshow) {
			Vector2 mousePos = Event.current.mousePosition;
			// The crosshair is drawn at half the texture size, centred on the pointer.
			GUI.DrawTexture( new Rect(mousePos.x - (crosshairTexture.width/4) , mousePos.y - (crosshairTexture.height/4) , crosshairTexture.width/2 , crosshairTexture.height/2) , crosshairTexture);}
			
		   
	}
	
	public void Update ()
	{
		// Shown only on the frame Fire1 goes down, so it flashes for one frame.
		if ( Input.GetButtonDown("Fire1") ) {
		isshow = true;
		} else 
		isshow = false;
	}
}
