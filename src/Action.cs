/*
 * Describes a checkers move between two board squares, with checks that both lie on the 8x8 board
 * and whether the move is a two-square diagonal jump.
 */
using UnityEngine;

public class Action {
	public Vector2 piece;
	public Vector2 target;

	public Action(Vector2 piece, Vector2 target) {
		this.piece = piece;
		this.target = target;
	}

	public bool isValid() {
		if ( piece.x < 0 || piece.y < 0 || piece.x > 7 || piece.y > 7 ) {
			return false;
		}
		if ( target.x < 0 || target.y < 0 || target.x > 7 || target.y > 7 ) {
			return false;
		}
		return true;
	}

	public bool isJump() {
		if ( System.Math.Abs((target - piece).x) == 2 ) {
			if ( System.Math.Abs((target - piece).y) == 2 ) {
				return true;
			}
		}
		return false;
	}

	public Vector2 getObs() {
		// Midpoint of the move: piece (2,3) to target (4,5) gives (3,4), the square jumped over.
		return (piece + (target - piece) / 2);
	}
}
