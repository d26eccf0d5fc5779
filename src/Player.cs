/*
 * Seat kinds in Game_Control.players; ChangePlayer passes the turn only to human or cpu seats.
 */
using UnityEngine;


[System.Serializable]
	public enum Player{

	off = 0,
	human = 1,
	cpu = 2
	}
