/*
 * Seat-setup screen shown before a game. Awake fills the static pXset seat values from the choices
 * in Main_Menu, and OnGUI draws each seat's status texture on an 800×450 canvas scaled to the
 * screen. OK picks the first seat to move and sets isloading, after which Update shows the loading
 * object and loads scene 3 once gTurn is set. Back returns to scene 1 and destroys this persistent
 * object.
 */
using UnityEngine;

[System.Serializable]
public class setup : MonoBehaviour
{
	
	public GUISkin ludoSkin;
						
	public Texture2D title;
	
	public Texture2D Select;
	
	public Texture2D Select3;
	
	
	public Texture2D Select4;

	/// <summary>
	/// Static seat values, one per seat, read as indices into pstatus, so each must stay below its
	/// length; seats not assigned in Awake keep their earlier value.
	/// </summary>
	[System.NonSerialized]
	public  static int p0set;
	[System.NonSerialized]
	public  static int p1set;
	[System.NonSerialized]
	public  static int p2set;
	[System.NonSerialized]
	public  static int p3set;
	[System.NonSerialized]
	public  static int p4set;
	
	/// <summary>
	/// Seat that moves first; 0 means no seat has been picked yet.
	/// </summary>
	public int gTurn ;
	
	public AudioClip navSound ;
	
	/// <summary>
	/// Status images indexed by the seat values 0 to 2.
	/// </summary>
	public Texture2D[] pstatus;

	public Texture2D back;
	
	public Texture2D Loading_image;
	
	public GameObject loading;
	public bool isloading;
	
public void  Awake ()
{
	
	// The object survives the scene change so that the game scene can read its settings.
	DontDestroyOnLoad (this.gameObject);
	
	
	
	// Main_Menu.layout selects the seat layout. Human-only games fill the shown seats with humans;
	// otherwise player 1 faces a CPU on seat 3.
	if (Main_Menu.iscomputer == false &&   Main_Menu.layout == 4) {
			gTurn = 0;
			p1set = 1;
			p2set =1; }
			else if (Main_Menu.iscomputer == false && Main_Menu.layout == 1) {
					
					gTurn = 0;
					p1set = 1;
					p2set = 1;
					p0set = 1;
					p4set = 1;
				} else 
				if (Main_Menu.iscomputer == false && Main_Menu.layout == 2) {
						
						gTurn = 0;
						p1set = 1;
						p2set = 1;
						p0set = 1;
						
					}	else {
						
						gTurn = 0;
						p1set = 1;
						p3set = 2;
						}
						
}

public void Start ()
{
	// Frees assets no longer referenced, such as those left over from the previous scene.
	Resources.UnloadUnusedAssets();
	
}

public void Update()
{
	
	if (isloading) {
			
			loading.SetActive(true);
			
			// gTurn stays 0 until OK picks a first player, so the game scene loads only after
			// that, and once: this object outlives the load until the game reads and destroys it.
			if (gTurn > 0) {
				Application.LoadLevel(3);
				enabled = false;
			}
	}

}


public void  OnGUI ()
{
	if (isloading == false) 
	{	
	GUI.skin = ludoSkin;
	
		
		
	 if (Main_Menu.iscomputer == false && Main_Menu.layout == 4) {
	
	// Every rectangle below is laid out for 800×450; on a 1600×900 screen the scale is 2, so the
	// OK button at 308,250 is drawn at 616,500.
	GUI.matrix = Matrix4x4.Scale( new Vector3(Screen.width/800f, Screen.height/450f,1));
	
	GUI.DrawTexture(new Rect(0,0,1100,550), title,ScaleMode.ScaleToFit, true, 0);
	
	
	GUI.DrawTexture(new Rect(0,50,800,400),Select,ScaleMode.ScaleToFit, true, 0);
	
	GUI.DrawTexture(new Rect(510,210,160,70), pstatus[p2set]);
	
	GUI.DrawTexture(new Rect(110,210,160,70), pstatus[p1set]);
	
	
	
	// OK picks the lowest seat that is set, seat 1 before seat 2, and starts loading only if a
	// seat was found.
	if ( GUI.Button (new Rect ( 308 ,250 ,165 ,70), "" ,"okbutton")) {
				
				if (p1set > 0) {
						gTurn =1;
						} else if (p2set > 0) {
							gTurn = 2;
							}
							
				GetComponent<AudioSource> ().PlayOneShot (navSound);	
				
				if (gTurn > 0) {
					
					isloading = true;
				
				}
			}	
			
			
	// Back loads scene 1 and destroys this object; the static seat values keep their contents.
	if (	GUI.Button (new Rect (650 ,80 ,60 ,45), "" , "Back") ) {
			Application.LoadLevel (1);
			Destroy(this.gameObject);
	 	}
		
	 } else 
	 
	 if (Main_Menu.iscomputer == false && Main_Menu.layout == 1) {
	
	GUI.matrix = Matrix4x4.Scale( new Vector3(Screen.width/800f, Screen.height/450f,1));
	
	GUI.DrawTexture(new Rect(0,0,1100,550), title,ScaleMode.ScaleToFit, true, 0);
	
	GUI.DrawTexture(new Rect(0,50,800,400),Select4,ScaleMode.ScaleToFit, true, 0);
	
	GUI.DrawTexture(new Rect(510,200,160,70), pstatus[p2set]);
	
	GUI.DrawTexture(new Rect(140,200,160,70), pstatus[p1set]);
	
	GUI.DrawTexture(new Rect(140,330,160,70), pstatus[p0set]);
	
	GUI.DrawTexture(new Rect(510,335,160,70), pstatus[p4set]);
	
	
	if ( GUI.Button (new Rect ( 308 ,240 ,165 ,70), "" ,"okbutton")) {
				
				if (p1set > 0) {
						gTurn =1;
						} else if (p2set > 0) {
							gTurn = 2;
							}
							
				GetComponent<AudioSource> ().PlayOneShot (navSound);	
				
				if (gTurn > 0) {
					
					isloading = true;
				
				}
			}	
			
	if (	GUI.Button (new Rect (650 ,80 ,60 ,45), "" , "Back") ) {
			Application.LoadLevel (1);
			Destroy(this.gameObject);
	 	}
		
	 	} else 
	 
	  if (Main_Menu.iscomputer == false && Main_Menu.layout == 2) {
	
	GUI.matrix = Matrix4x4.Scale( new Vector3(Screen.width/800f, Screen.height/450f,1));
	
	GUI.DrawTexture(new Rect(0,0,1100,550), title,ScaleMode.ScaleToFit, true, 0);
	
	GUI.DrawTexture(new Rect(0,50,800,400),Select3,ScaleMode.ScaleToFit, true, 0);
	
	GUI.DrawTexture(new Rect(510,200,160,70), pstatus[p2set]);
	
	GUI.DrawTexture(new Rect(140,200,160,70), pstatus[p1set]);
	
	GUI.DrawTexture(new Rect(140,330,160,70), pstatus[p0set]);
	
	
	if ( GUI.Button (new Rect ( 308 ,240 ,165 ,70), "" ,"okbutton")) {
				
				if (p1set > 0) {
						gTurn =1;
						} else if (p2set > 0) {
							gTurn = 2;
							}
							
				GetComponent<AudioSource> ().PlayOneShot (navSound);	
				
				if (gTurn > 0) {
					
					isloading = true;
				
				}
			}	
			
	if (	GUI.Button (new Rect (650 ,80 ,60 ,45), "","Back") ) {
			Application.LoadLevel (1);
			Destroy(this.gameObject);
	 	}
		
	 
	 } else {
	
	 GUI.matrix = Matrix4x4.Scale( new Vector3(Screen.width/800f, Screen.height/450f,1));
	
	GUI.DrawTexture(new Rect(0,0,1100,550), title,ScaleMode.ScaleToFit, true, 0);
	
	
	GUI.DrawTexture(new Rect(0,50,800,400),Select,ScaleMode.ScaleToFit, true, 0);
	
	GUI.DrawTexture(new Rect(510,210,160,70), pstatus[p3set]);
	
	GUI.DrawTexture(new Rect(110,210,160,70), pstatus[p1set]);
	
	// In the computer layout, isloading is set before gTurn is chosen; Update still waits until
	// gTurn is above 0.
	if ( GUI.Button (new Rect ( 308 ,240 ,165 ,70), "","okbutton")) {
				
				isloading = true;
				
				if (p1set > 0) {
						gTurn =1;
						} else if (p3set > 0) {
							gTurn = 3;
							}
							
				GetComponent<AudioSource> ().PlayOneShot (navSound);	
				
			}
			
			
	if (	GUI.Button (new Rect (650 ,80 ,60 ,45) , "","Back") ) {

			Application.LoadLevel (1);
			Destroy(this.gameObject);
		}
		
	 }
	}
 
	
}

/// <summary>
/// Steps seat value a by b and wraps, within 0 to 1 for human-only games and 0 to 2 with the
/// computer, the same numbering as Player. For example, a=2 and b=1 with the computer gives 3,
/// which wraps to 0; a=0 and b=-1 gives -1, which becomes 2.
/// </summary>
public int SelectPlayer (int a, int b)
{
	if (Main_Menu.iscomputer == false ) {	
	
		a= a +b ;
		
		if (a > 1) { a = 0;}
		
		if (a < 0) { a = 1;}
		
		return a ;
		
			} else {
				a= a +b ;
		
				if (a >2 ) { a = 0;}
		
				if (a < 0) { a = 2;}
		
				return a ;
			}
}	
}
