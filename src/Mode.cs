/*
 * Turn phases, stored as ints in Game_Control.gameMode and compared by cast.
 */
using UnityEngine;


[System.Serializable]
public enum Mode{

	start ,
	setup ,
	move,
	select,
	dice,
	win

}
