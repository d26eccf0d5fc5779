/*
 * Token states, held as ints in Token_Move.pMode; pack tokens can no longer move.
 */
using UnityEngine;


[System.Serializable]
	public enum PieceMode{

	@base = 0,
	ingame = 1,
	pack = 2
	}
