/*
 * Drives one board token: a click or a query turns the current throw into a path of fields, and
 * the token is animated along that path, captures an opposing token at the end and passes the turn
 * on. Every token shares the static board array Game_Control.f, indexed by field and holding the
 * occupant's seat number or 0, along with Game_Control.turn, diceNo, gameMode and throwNo. A move
 * runs in a fixed order: CreateMoveList fills FL with one field per pip, MakeMoveList turns FL
 * into waypoints, updates the board at once and sets moving, and then Update calls MovePiece each
 * frame until the last waypoint, where EatPiece and ChangeMode finish the move. The CPU helpers at
 * the end answer the same questions without moving anything.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Token_Move : MonoBehaviour
{
	  /// <summary>
	  /// Steps travelled since leaving base, added only by Click's normal branch and reset to 0 by
	  /// a capture; once it reaches roadLimit, Update sets nearHome.
	  /// </summary>
	  public int road;
	public int roadLimit;
	public int roadEnd;
	/// <summary>
	/// Highest field a nearHome token may reach; a throw that would pass it is refused.
	/// </summary>
	public int fieldLimit;
	public bool nearHome;	
		  
	/// <summary>
	/// IsCPUHouse compares the throw's target field with the first four entries.
	/// </summary>
	public int[] homeFields;  
				
	/// <summary>
	/// Fields that push every later step of a move 4 fields further on; see GetTargetField.
	/// </summary>
	public int[] skipFields;	  
				
	/// <summary>
	/// Field the token enters from base on a six.
	/// </summary>
	public int sField;
	/// <summary>
	/// Current field, set to 0 when the token is captured.
	/// </summary>
	public int cField;
	/// <summary>
	/// Index of this token's slot in the pXbase name arrays on Game_Control, used to place it back
	/// in base.
	/// </summary>
	public int baseField;
				
	/// <summary>
	/// Holds PieceMode values as ints.
	/// </summary>
	public int pMode;
						//  0: base ,    1: inGame,		  2: pack
			
	public AnimationCurve moveCurve;
	/// <summary>
	/// True from MakeMoveList until the last waypoint is reached; while it is set, Update drives
	/// MovePiece.
	/// </summary>
	public bool moving;
	/// <summary>
	/// Progress towards the current waypoint, from 0 to 1, advanced by 5 per second, so one hop
	/// takes about 0.2 s (about 12 frames at 60 fps).
	/// </summary>
	public float counter;
	public Vector3 startPos;
	/// <summary>
	/// World positions to visit in order; cmove indexes the one being approached.
	/// </summary>
	public UnityScript.Lang.Array moveList;
	public int cmove;
	
	public  Game_Control gameScript ;
	public Cpu_Control cpuScript ;
	
	/// <summary>
	/// Seat and field of the token to capture when the animation ends; both 0 means no capture is
	/// pending.
	/// </summary>
	public  int toEatP ;
	public  int toEatF ;
	
	/// <summary>
	/// Field numbers of each step of the current throw, built by CreateMoveList; the last entry is
	/// the target field.
	/// </summary>
	public  UnityScript.Lang.Array FL ;

	public  int too;

	public GameObject particle;
	public GameObject particle_second;
	
	public void  Start ()
	{
		// Both lookups expect scene objects named "game" and "CPU" carrying these components.
		gameScript = GameObject.Find("game").GetComponent<Game_Control>();
		cpuScript=GameObject.Find("CPU").GetComponent<Cpu_Control>();
	}
	
	public void  Update ()
	{
		// A nearHome token becomes pack when no field from cField+1 up to fieldLimit is empty. For
		// example, with cField equal to fieldLimit, h is 0, hCounter stays 0 and the token is
		// packed.
		if (nearHome && (pMode == (int)PieceMode.ingame)) {
			int h = 0;
			int hCounter = 0;
			
			h = fieldLimit - cField;
			if (h > 0) {
				for (int j = 1; j <= h; j++) {
					if (Game_Control.f[cField+j] == 0) {
						hCounter++;
					}
				}
			}
			
			if (hCounter == 0) {
			   pMode = (int)PieceMode.pack;
			}
		}
		
		
		// nearHome is never cleared here; only EatPiece resets it.
		if (road >= roadLimit) {
			nearHome = true;
		}
		
		
		if (moving) { 
		    // The capture pair is passed on each frame but is only used on the frame the last
		    // waypoint is reached.
		    MovePiece(toEatP , toEatF); 
		 }
	}
	
		
public void  OnMouseUp ()
{
	// Clicks count only in Mode.select, for a seat whose players entry is a human, and only while
	// there is no winner.
	if ((Game_Control.gameMode == (int)Mode.select) && (Game_Control.winner == 0)) {
		// A token reacts only when its tag matches the seat whose turn it is.
		string tag = this.gameObject.tag;
		if (tag == "P1" ) {
			if ((Game_Control.turn == 1) && (gameScript.players[Game_Control.turn] == (int)Player.human)) {
			Click(Game_Control.turn);
			}
		} else if (tag == "P2" ) {
			if ((Game_Control.turn == 2) && (gameScript.players[Game_Control.turn] == (int)Player.human)) {
			Click(Game_Control.turn);
			}
		} else if (tag == "P3") {
			if ((Game_Control.turn == 3) && (gameScript.players[Game_Control.turn] == (int)Player.human)) {
			Click(Game_Control.turn);
			}
		} else if (tag == "P4") {
			if ((Game_Control.turn == 4) && (gameScript.players[Game_Control.turn] == (int)Player.human)) {
			Click(Game_Control.turn);
			}
		}
	}
}
	
	public void  Click (int p)
{
int targetField;	
	
	if (pMode == (int)PieceMode.ingame) {
	     
		if (nearHome == false) {
		
			// The path goes through the skip-field and wrap rules; the move is allowed unless the
			// target holds one of this seat's own tokens.
			targetField = GetTargetField(cField , Game_Control.diceNo);
			
			if (Game_Control.f[targetField] != p) {
			
				CreateMoveList();
				MakeMoveList();
				road = road + Game_Control.diceNo;
			} 
			
		} else {
		
			// nearHome tokens use plain addition, with no skip offset and no wrap past 56.
			targetField = cField + Game_Control.diceNo;
			
			// On an overshoot the click is ignored if another token can move. Otherwise, on a six
			// the same seat throws again with throwNo 1, and on any other number the turn passes.
			if (targetField > fieldLimit) {
				if (Game_Control.diceNo == 6) {
					
				bool st;
				st = CheckForMove();
				
				if (st == true) { return;	}
				
				moving = false;
				Game_Control.gameMode = (int)Mode.dice;
				cpuScript.isThrow=false;
				cpuScript.isSelect=false;
				Game_Control.throwNo = 1;			
				} else {
					bool control = CheckForMove();
					if (control == true) { 
						return; 
					} else {
						ChangePlayer();
					}
				}
			} else {
				if (Game_Control.f[targetField] != p) {			
				CreateMoveList();
				MakeMoveList();
				}
			 }
		}
	}
	
	// This block runs after the in-game block and only for a base token on a six when the start
	// field does not already hold one of this seat's tokens.
	if ((Game_Control.diceNo == 6) && ( pMode == (int)PieceMode.@base) 
			&& (Game_Control.f[sField] != Game_Control.turn)) {
					
		int k = Game_Control.turn;
		
		Vector3 gp = Vector3.zero;
		
		if( k == 1 )
		{
			gp = GameObject.FindWithTag("1").transform.position;
			print ("Open");
			Instantiate ( particle_second, gp, particle.transform.rotation);
		}else if( k == 2 ){
			gp = GameObject.FindWithTag("43").transform.position;
			Instantiate (particle_second, gp, particle.transform.rotation);
		}else if(k == 3 ){
			gp = GameObject.FindWithTag("29").transform.position;
			Instantiate (particle_second, gp, particle.transform.rotation);
		}else if( k == 4 ){
			gp = GameObject.FindWithTag("15").transform.position;
			Instantiate (particle_second, gp, particle.transform.rotation);
		}
		
		// The token jumps straight to the start-field object, at the token height. The tags 1, 43,
		// 29 and 15 are the start fields of players 1 to 4.
		gp.y = 7.3f;
		this.transform.position = gp;
		
		pMode  = (int)PieceMode.ingame;
		cField = sField;
		
		// An opponent on the start field is sent home at once, with no animation.
		if ((Game_Control.f[sField] != 0) && (Game_Control.f[sField] != Game_Control.turn)) {
				toEatP = Game_Control.f[sField];
				toEatF = sField;
				EatPiece(toEatP, toEatF);
		}
		
		// The board is written after the capture check, which still needs the opponent's number
		// from this entry.
		Game_Control.f[sField] = Game_Control.turn;

	
		// Leaving base always grants another throw to the same seat.
		ChangePlayMode();
		
	}

}
///////////////////////////////////////
public int  GetTargetField ( int a, int b)
{
	// Takes b steps from field a. Each step is a+i, plus 4 if that field is a skip field or any
	// earlier step was one, and wraps above 56. For example, with a=10, b=3 and skipFields holding
	// 12: 11, then 12→16, then 13+4=17, which is returned. With a=55, b=3 and no skips: 56, 57→1,
	// 58→2.
	int c = 0;
	bool d = false;
	bool e;

	for (int i = 1; i <= b; i++) {
			c = a+i;
			e = CheckField(c);
			if (e) { 
				c = c + 4;
				d = true;
			} else if (e == false) {
			   if (d) {  c = c + 4; }
			}
			
			if (c > 56) { c = c - 56; }
											
	 } 
	 
	return c;
}

///////////////////////////////////
public void  ChangePlayMode ()
{
    // Clearing the CPU flags lets Cpu_Control treat this as a new throw for the same seat.
    cpuScript.isThrow=false;
    cpuScript.isSelect=false;
    Game_Control.gameMode = (int)Mode.dice;		 
    Game_Control.throwNo = 1;

}


public void  MakeMoveList ()
{
// Only empty fields become waypoints, so occupied fields along the path are passed over; each
// position comes from the object whose tag is the field number.
moveList = new UnityScript.Lang.Array();
Vector3 gg;

for(int i = 0; i < FL.length; i++){

    int bb = (int)FL[i];
    
	if (Game_Control.f[bb] == 0) {
				gg = GameObject.FindWithTag(FL[i].ToString()).transform.position;
				moveList.Add(gg);
			 }
	}
	
	
	// An empty target is already added by the loop; an opponent's target is added here and marked
	// for capture.
	int targetField = (int)FL[FL.length - 1];
	
	if ((Game_Control.f[targetField] != 0) && (Game_Control.f[targetField] != Game_Control.turn)) {
			toEatP = Game_Control.f[targetField];
			toEatF = targetField;
			gg = GameObject.FindWithTag(targetField.ToString()).transform.position;
			Instantiate (particle, gg, particle.transform.rotation);
			moveList.Add(gg);   
	}

		startPos = this.transform.position;
		// The board is updated before the animation starts, so other checks see the token at its
		// target while it is still moving.
		Game_Control.f[cField] = 0;
		Game_Control.f[targetField] = Game_Control.turn;
		cField = targetField;
		// Mode.move blocks further clicks, since OnMouseUp acts only in Mode.select.
		Game_Control.gameMode = (int)Mode.move;
		moving = true;
	
	}
//////////////////////////////
public void CreateMoveList ()
{
	// Must stay in step with GetTargetField: the last entry of FL equals GetTargetField(cField,
	// diceNo).
	bool a;
	int b;
	bool c = false;
		  
	FL = new UnityScript.Lang.Array();
		  
	for (int i = 1; i <=Game_Control.diceNo; i++) {
			b = cField + i;
		
		a = CheckField(b);
		
			if (a) { 
				b = b + 4;
				c = true;
			} else if (a == false) {
			    if (c) {  b = b + 4;  }
			}
		
		if (b > 56) {
			b = b - 56;
		}
		  
		FL.Add(b);
	 }
	 
}
///////////////////////////////
public bool CheckField(int a)
{

	// Linear search; an empty skipFields array gives false for every field.
	int i = 0;
	int temp = 0;

				for (i = 0; i < skipFields.Length; i++) {
					if (a == skipFields[i]) {
						temp = 1;
						break;
					} else {
					    temp = 0;
					}
				}
				
		return temp == 1 ? true : false;
	}
/////////////////////////////////
public bool CanIMove ( int dc, int p )
{
	// Base tokens need dc 6 and a start field free of this seat's tokens. In-game tokens need a
	// target that does not hold one of their own seat's tokens, and for nearHome tokens the target
	// must also be within fieldLimit. Pack tokens never move.
	int targetField;
	int temp = 0;
	
	if (this.pMode == (int)PieceMode.@base) {
		if (dc == 6) {
			if (Game_Control.f[this.sField] != p) {
				temp = 1;
			} else {
			    temp = 0;
			 }
		} else {
		   temp = 0;
		}
	}
	
	if (this.pMode == (int)PieceMode.ingame) {
		
		targetField = cField + dc;
		
		if (nearHome == false) {
		    // The path here is worked out from Game_Control.diceNo, not from dc.
		    int a = GetTargetField(cField , Game_Control.diceNo);
			temp = Game_Control.f[a] == p ? 0 : 1 ;
		} else {
		    temp = targetField <= fieldLimit ? (Game_Control.f[targetField] == p ? 0 : 1) : 0 ;
		}
	}
	
	if (pMode == (int)PieceMode.pack) {
		
		temp = 0;
	}
	
	return temp==1 ? true : false;
	}
/////////////////////
public void MovePiece(int ep, int ef)
{
	
	float fCurve ;
					
					// Each frame eases from startPos towards the current waypoint along moveCurve
					// and keeps the token height fixed.
					if (counter < 1) {
						counter+= 5 * Time.deltaTime;
						fCurve= moveCurve.Evaluate(counter);
						Vector3 v = Vector3.Lerp(startPos, (Vector3)moveList[cmove],fCurve);
						v.y=7.3f; // height of token
						this.transform.position = v;
					} else {
							// At the end of a hop the next hop starts from the current position;
							// after the last hop, any pending capture runs and then ChangeMode.
							counter=0;
							gameScript.MoveSound () ; 
						if (cmove < moveList.length - 1) {
							cmove++;
							startPos=this.transform.position;
						} else {
							cmove=0;
							
							if (toEatP > 0 || toEatF > 0) {
							EatPiece(ep,ef);
							}
							
							ChangeMode	();
							
						}
						
					}
					
				}
//////////////////////////////
public void EatPiece( int a, int b)
{
	
	string tagName = null;
	
	// Maps a seat number 1 to 4 to that seat's tag.
	switch (a) {
	
		case 1:
			tagName = "P1";
			break;
		case 2:
			tagName = "P2";
			break;
		case 3:
			tagName = "P3";
			break;
		case 4:
			tagName = "P4";
			break;
	}
	
	GameObject[] t1 = GameObject.FindGameObjectsWithTag (tagName);
	
	foreach (GameObject t in t1) {
			int e ;
			e = t.GetComponent<Token_Move>().cField; 
	
		// The first token of that seat found on field b is reset to its base state and placed on
		// its base slot.
		if (b == e) {
				t.GetComponent<Token_Move>().cField = 0;
				t.GetComponent<Token_Move>().road = 0;
				t.GetComponent<Token_Move>().nearHome = false;
				t.GetComponent<Token_Move>().pMode = (int)PieceMode.@base;
				
				
				int s ;
				string st3 = null;	
				
				Vector3 l;
				
				s= t.GetComponent<Token_Move>().baseField;
				
				switch (a) {
					case 1:
						st3 = gameScript.p1base[s];
						break;
					case 2:
						st3 = gameScript.p2base[s];
						break;
					case 3:
						st3 = gameScript.p3base[s];
						break;
					case 4:
						st3 = gameScript.p4base[s];
						break;
				}
				
				// The slot object is found by the name stored in that seat's pXbase array at the
				// token's baseField.
				l = GameObject.Find(st3).transform.position;
				l.y = 7.3f;
				t.transform.position = l;
				
				// Game_Control.f[b] is left alone here; callers overwrite it with the mover's seat
				// number.
				toEatP = 0;
				toEatF = 0;
				
				break;
			}
			}
		}
/////////////////////////
public void ChangeMode()
{
	moving = false;

		// A six keeps the turn with one more throw; any other number passes the turn.
		if (Game_Control.diceNo == 6) {
		
			moving = false;
			
			Game_Control.throwNo = 1;
			Game_Control.gameMode = (int)Mode.dice;
			
			cpuScript.isThrow=false;
			cpuScript.isSelect=false;
			
			return;
		} else {
			ChangePlayer();
		}
	}
	
///////////////////////////////////
public void ChangePlayer ()
{
int temp;

	// Tries the seats after the current one in order, wrapping past 4, and picks the first human
	// or cpu seat; i=4 reaches the current seat again. For example, with turn 3, seat 4 off and
	// seat 1 human, the turn goes to 1.
	for (int i = 1; i < 5; i++) {
		temp = Game_Control.turn;
		temp = temp + i;
		
		if (temp > 4) { temp = temp - 4; }
		
			if ((gameScript.players[temp ] == (int)Player.human) || (gameScript.players[temp] == (int)Player.cpu)) {

				Game_Control.turn  = temp ;
				CheckThrowNo(temp);
				break;
				
			}
		}
		
		Game_Control.gameMode = (int)Mode.dice;
		
		cpuScript.isThrow=false;
		cpuScript.isSelect=false;
}
//////////////
public void CheckThrowNo( int a)
{
     // A seat with no in-game token, because all its tokens are in base or packed, gets three
     // throws; otherwise it gets one.
     int c = 0;
	 string tag = null;
	 
	      
	 switch (a) {
		 case 1:
		 tag = "P1";
		 break;
		 case 2:
		 tag = "P2";
		 break;
		 case 3:
		 tag = "P3";
		 break;
		 case 4:
		 tag = "P4";
		 break;
		 }
		 
	 GameObject[] t1 = GameObject.FindGameObjectsWithTag (tag);
	 foreach ( GameObject t in t1) {
	 int k;
	 k= t.GetComponent<Token_Move>().pMode ;
		
		  if (k == (int)PieceMode.ingame) {
		     c = c+1;
		  }
		}
		
	 if (c == 0) {
	 Game_Control.throwNo  = 3;
	 } else {
	 Game_Control.throwNo = 1;
	 }
	 	
}
////////////////
public bool CheckForMove()
{
 // True if any token of the current seat, this one included, can move with the current throw.
 int a = 0;	
 int p1 = Game_Control.turn;
 
 GameObject[] t1 = null;
 
 switch (p1) {
	 case 1:
	 t1= GameObject.FindGameObjectsWithTag ("P1");
	 a= 1;
	 break;
	 case 2:
	 t1 = GameObject.FindGameObjectsWithTag ("P2");
	 a= 2;
	 break;
	 case 3:
	 t1 = GameObject.FindGameObjectsWithTag ("P3");
	 a= 3;
	 break;
	 case 4:
	 t1 = GameObject.FindGameObjectsWithTag ("P4");
	 a= 4;
	 break;
	}
		
		bool temp;
	
	foreach (GameObject t in t1 ) {
	     temp = t.GetComponent<Token_Move>().CanIMove(Game_Control.diceNo, a);
		 if (temp == true) { return true;}
	}
	
			return false;
}
//////////////////
//CPU FUnctions

public int GetCPUHouseDist ()
{
	int dist;

	// Remaining distance: road 40 with roadEnd 50 gives 10.
	dist = roadEnd - road;
	
	return dist;
}

public bool CanCPUEat ()
{
	bool canEat;
	
	int targetField;

	// Uses the same target rules as Click and reports whether the target holds another seat's
	// token.
	if (nearHome == false) {	
		
		targetField = GetTargetField(cField , Game_Control.diceNo);
		
		if ((Game_Control.f[targetField] != 0) && (Game_Control.f[targetField] != Game_Control.turn)) {
		
			canEat = true;
		} else {
		
			canEat = false;
		}
	} else {
		   int ta = cField + Game_Control.diceNo;
			if (ta > fieldLimit) {
				
				canEat = false;
				
			} else {
				
				  if ((Game_Control.f[ta] != 0) && (Game_Control.f[ta] != Game_Control.turn)) {
				    
					canEat = true;
				} else {
				
				    canEat = false;
				
				}
			}
	}
	
return canEat;
}

/// <summary>
/// Reports whether the throw gives this token a legal move, not a capture.
/// </summary>
public bool CanCPUMove()
{
bool canMove;
int targetField ;

// pMode is not checked here; a target holding another seat's token also returns true.
if (nearHome == false) {
					targetField = GetTargetField(cField,  Game_Control.diceNo);
					
					if ((Game_Control.f[targetField] != Game_Control.turn)){
						canMove = true;
					} else {
						canMove = false;}
						} else {
							int ta = cField +  Game_Control.diceNo;
								if (ta > fieldLimit) {
									canMove = false;
								} else {
									if ((Game_Control.f[ta] != Game_Control.turn)) {
										canMove = true;
									} else {
										canMove = false;
									}
							}
				}
				return canMove;
}

public bool  IsCPUHouse ()
{
	int p , q = 0 ;
	int a  ;
	// Needs homeFields to have at least four entries.
	a = GetTargetField(cField,  Game_Control.diceNo);
	
	for (p = 0; p < 4; p++) {
	
	   if (a == homeFields[p]) { q= 1; break; }
	   
	}

	return  q == 1 ? true : false;
}
}
