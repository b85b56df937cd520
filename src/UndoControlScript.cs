/*
 * Keeps a stack of recorded moves and, when the undo button is pressed, hands them back one by one
 * to BoardControlScript inside a CM_Job coroutine. Each press spends one of a limited number of
 * undos. restart sets that number from the player's level and shows it on the user bar.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Data;

public struct UndoInformation{
	public Action action;
	public int turn;
	public bool turnDama;
	public int taken_type;

	public UndoInformation(Action action, int turn, bool turnDama){
		this.action = action;
		this.turn = turn;
		this.turnDama = turnDama;
		taken_type = 0;
	}
	public UndoInformation(Action action, int turn, bool turnDama, int taken_type){
		this.action = action;
		this.turn = turn;
		this.turnDama = turnDama;
		this.taken_type = taken_type;
	}
}
public class UndoControlScript : MonoBehaviour {
	public RectTransform boardControl;
	BoardControlScript boardControlScript;

	Stack<UndoInformation> actionStack = new Stack<UndoInformation>();
	int undoCount;
	int turn;

	/// <summary>
	/// The job is kept so that pauseUndoing and resumeUndoing can reach a rollback in progress.
	/// </summary>
	CM_Job undoingJob;

	// Use this for initialization
	void Start () {
	Button btn = gameObject.GetComponent<Button> ();
		btn.onClick.AddListener (clicked);
		boardControlScript = boardControl.GetComponent<BoardControlScript> ();
		restart();
	}
	
	public void restart(){
	// The count is the level capped at 30, divided by 10 and rounded up, so the maximum is 3; for
	// example, level 15 gives 1.5, which rounds up to 2.
	undoCount = (int)System.Math.Ceiling(System.Math.Min(30d, SaveLoad.userData.getLevel()) / 10d);
		UserBarScript.getInstance ().refreshUndoCount (undoCount);
		turn = 0;
		actionStack.Clear ();
	}
	public void setCount(int count){
		undoCount = count;
	}
	public void addMove(Action action, int turn, bool turnDama, int taken_type = 0){
		actionStack.Push (new UndoInformation (action, turn, turnDama, taken_type));
		this.turn = turn;
	}
	public void clearMoves(){
		actionStack.Clear ();
	}
	public void pauseUndoing(){
		if (undoingJob == null)
			return;
		if(undoingJob.running)
			undoingJob.Pause ();
	}
	public void resumeUndoing(){
		if (undoingJob == null)
			return;
		if(undoingJob.paused)
			undoingJob.Resume ();
	}

	/// <summary>
	/// Each pass waits for piece animations to finish before popping a record. The loop goes on
	/// while the popped record's turn is -1, so those records are rolled back together in one
	/// press. At least one record always stays on the stack.
	/// </summary>
	IEnumerator undoing(){
		do{
			yield return new WaitWhile (()=>boardControlScript.isMoving());
			if(actionStack.Count < 2)
				break;
			var ui = actionStack.Pop ();
			boardControlScript.undo (ui);
			turn = ui.turn;
		}while(turn == -1 && actionStack.Count > 1);
		// One undo is spent per press, no matter how many records were popped.
		undoCount--;
		UserBarScript.getInstance ().refreshUndoCount (undoCount);
	}

	/// <summary>
	/// A press is ignored while getTurn is negative, while a piece is moving, when fewer than two
	/// records exist, or when no undos remain.
	/// </summary>
	public void clicked(){
		if (boardControlScript.getTurn () < 0)
			return;
		if (boardControlScript.isMoving ())
			return;
		if (actionStack.Count < 2)
			return;

		if (undoCount <= 0)
			return;
		undoingJob = CM_Job.Make (undoing ()).Start ();
		SoundControlScript.getInstance ().playSound (SoundsName.CLICK);
	}
}
