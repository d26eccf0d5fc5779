using UnityEngine;

[System.Serializable]
public class Main_Menu : MonoBehaviour
{
	
	public GUISkin ludoSkin;
	
	public Texture2D title;
	
	/// <summary>
	/// The game type chosen here, read by setup and Game_Control: against the computer, or a
	/// seat layout for humans in layout: 4 two players, 2 three players, 1 four players.
	/// </summary>
	[System.NonSerialized]
	public static bool iscomputer;
	[System.NonSerialized]
	public static int layout;
	
public void OnGUI ()
{
	GUI.skin = ludoSkin;
	
	GUI.matrix = Matrix4x4.Scale( new Vector3(Screen.width/800f, Screen.height/450f,1));
	
	GUI.DrawTexture(new Rect(0,0,1100,550), title,ScaleMode.ScaleToFit, true, 0);
	
	if ( GUI.Button (new Rect ( 308 ,150 ,165 ,50), "" ,"computer")) {
			iscomputer = true;
			Application.LoadLevel (2);
		}
	
	if ( GUI.Button (new Rect ( 308 ,210 ,165 ,50), "" ,"twoplayers")) {
			iscomputer = false;
			layout = 4;
			Application.LoadLevel (2);
		}
	
	if ( GUI.Button (new Rect ( 308 ,270 ,165 ,50), "" ,"threeplayers")) {
			iscomputer = false;
			layout = 2;
			Application.LoadLevel (2);
		}
	
	if ( GUI.Button (new Rect ( 308 ,330 ,165 ,50), "" ,"fourplayers")) {
			iscomputer = false;
			layout = 1;
			Application.LoadLevel (2);
		}
}
}
