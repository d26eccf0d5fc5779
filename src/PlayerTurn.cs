/*
 * Seat numbers one to four, the same range that Game_Control.turn takes in Token_Move.
 */
using UnityEngine;


[System.Serializable]
	public enum PlayerTurn{

	P1 = 1,
	P2 = 2,
	P3 = 3,
	P4 = 4
}
