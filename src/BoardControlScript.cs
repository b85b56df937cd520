/*
 * The checkers board that runs a game against the bot. State holds the rules (1 the player's men,
 * -1 the bot's, 2 and -2 kings; captures are forced), the AIBoardControlScript beside it plays the
 * bot, the pieces are clones of the piece template, the undo control keeps the moves, and the end
 * of a game pays out and shows the result.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Data;

public class BoardControlScript : MonoBehaviour {
	/// <summary>
	/// Set in Awake; getInstance returns null until a board has woken, and the last one to wake
	/// replaces any earlier one.
	/// </summary>
	private static BoardControlScript _ins = null;

	public RectTransform allowedMovesPanel;
	public RectTransform piecePrefab;
	public UndoControlScript undoControl;
	// How long the bot waits before it answers, in seconds.
	public float botDelay = 0.5f;

	AIBoardControlScript ai;
	AllowedMovesPanelScript allowedMovesScript;
	State state = new State ();
	/// <summary>
	/// Mirrors state.layout: pieces[x, y] is the clone on that square, or null.
	/// </summary>
	BoardPieceScript[,] pieces = new BoardPieceScript[8, 8];
	BoardPieceScript selected;
	/// <summary>
	/// The piece in the middle of a multiple capture; while this is set, only that piece may move.
	/// </summary>
	BoardPieceScript jumping;
	/// <summary>
	/// Set while a piece animates. isMoving then blocks clicks, player moves and the bot.
	/// </summary>
	BoardPieceScript moving;
	/// <summary>
	/// 1 for the player, -1 for the bot, 0 once the game has ended.
	/// </summary>
	int turn;
	bool paused;
	float botTime;

	public static BoardControlScript getInstance(){
		return _ins;
	}

	void Awake(){
		_ins = this;
		ai = GetComponent<AIBoardControlScript> ();
		allowedMovesScript = allowedMovesPanel.GetComponent<AllowedMovesPanelScript> ();
	}

	/// <summary>
	/// Destroys the old clones, then places 12 men per side on squares where x + y is even: the
	/// player in rows 0 to 2 and the bot in rows 5 to 7. The player always moves first.
	/// </summary>
	public void start(Sprite background){
		GetComponent<Image> ().sprite = background;
		foreach (BoardPieceScript piece in pieces)
			if (piece != null)
				Destroy (piece.gameObject);
		pieces = new BoardPieceScript[8, 8];
		state = new State ();
		for (int x = 0; x < 8; x++)
			for (int y = 0; y < 8; y++)
				if ((x + y) % 2 == 0 && (y < 3 || y > 4))
					place (x, y, y < 3 ? 1 : -1);
		ai.setOpponent (GameInformation.getInstance ().opponent);
		undoControl.restart ();
		GameInformation.getInstance ().active = true;
		allowedMovesScript.hideAllAvaliableMoves ();
		selected = null;
		jumping = null;
		moving = null;
		paused = false;
		turn = 1;
		GoogleAnalytics.getInstance ().LogEvent (EventCategory.GAME_EVENT, EventActionType.GAME_BEGIN, string.Empty, GameInformation.getInstance ().bet);
	}

	void place(int x, int y, int value){
		// place writes both the clone and state.layout, so the two grids agree. finishedUndo uses
		// it as well, to bring back a captured piece.
		RectTransform piece = Instantiate (piecePrefab, GetComponent<RectTransform> ()) as RectTransform;
		pieces [x, y] = piece.GetComponent<BoardPieceScript> ();
		pieces [x, y].initialize (x, y, value, value);
		piece.gameObject.SetActive (true);
		state.layout [x, y] = value;
	}

	// The moves that State allows the piece on (x, y): while a capture exists, only captures.
	List<Action> movesOf(int x, int y){
		List<Action> moves = new List<Action> ();
		foreach (Tree<StateActionPair> child in state.generateChildren (turn))
			if ((int)child.value.action.piece.x == x && (int)child.value.action.piece.y == y)
				moves.Add (child.value.action);
		return moves;
	}

	public void clickedPiece(BoardPieceScript piece){
		if (turn != 1 || paused || isMoving ())
			return;
		if (jumping != null && piece != jumping)
			return;
		if (selected != null)
			selected.setHighLight (false);
		allowedMovesScript.hideAllAvaliableMoves ();
		selected = piece;
		piece.setHighLight (true);
		foreach (Action move in movesOf (piece.x, piece.y))
			allowedMovesScript.showAvaliableMove (move.target, 1);
		GoogleAnalytics.getInstance ().LogEvent (EventCategory.GAME_EVENT, EventActionType.CLICK_PIECE, piece.x + "_" + piece.y, 0);
	}

	public void movePiece(int x, int y){
		if (turn != 1 || paused || selected == null || isMoving ())
			return;
		move (selected, x, y);
	}

	/// <summary>
	/// The undo record is written before the animation. The captured type is read from the layout
	/// now, while that piece is still there. A man crowns on row 7 for the player and row 0 for the
	/// bot; the state changes only in finishedMoving.
	/// </summary>
	void move(BoardPieceScript piece, int x, int y){
		Action action = new Action (new Vector2 (piece.x, piece.y), new Vector2 (x, y));
		int taken = 0;
		if (action.isJump ())
			taken = state.layout [(int)action.getObs ().x, (int)action.getObs ().y];
		bool dama = System.Math.Abs (piece.type) == 1 && y == (piece.type > 0 ? 7 : 0);
		undoControl.addMove (action, turn, dama, taken);
		clearMarks ();
		moving = piece;
		piece.startMoving (x, y);
		GoogleAnalytics.getInstance ().LogEvent (EventCategory.GAME_EVENT, EventActionType.MOVE_PIECE, piece.x + "_" + piece.y + " " + x + "_" + y, 0);
	}

	void clearMarks(){
		allowedMovesScript.hideAllAvaliableMoves ();
		foreach (BoardPieceScript piece in pieces)
			if (piece != null) {
				piece.setHighLight (false);
				piece.setForcedMove (false);
			}
		selected = null;
	}

	public void finishedMoving(int x, int y){
		BoardPieceScript piece = moving;
		moving = null;
		Action action = new Action (new Vector2 (piece.x, piece.y), new Vector2 (x, y));
		state.applyAction (action);
		// The origin is cleared while piece.x and piece.y still hold the old square, before moveTo
		// changes them.
		pieces [piece.x, piece.y] = null;
		if (action.isJump ()) {
			Vector2 taken = action.getObs ();
			Destroy (pieces [(int)taken.x, (int)taken.y].gameObject);
			pieces [(int)taken.x, (int)taken.y] = null;
		}
		piece.moveTo (x, y);
		pieces [x, y] = piece;
		// A layout value that no longer matches the piece's type means applyAction crowned it, for
		// example 2 where the type is 1.
		if (state.layout [x, y] != piece.type)
			piece.changeToDama ();
		jumping = null;
		// After a capture that can continue from the landing square, the same side moves again
		// with only this piece; otherwise the turn passes.
		if (action.isJump () && state.checkJump (action.target, turn))
			jumping = piece;
		else
			turn = -turn;
		nextTurn ();
	}

	// The side to move loses when it has no piece or no move left.
	void nextTurn(){
		if (turn == 0)
			return;
		IList<Tree<StateActionPair>> children = state.generateChildren (turn);
		if (children.Count == 0) {
			// The side to move has no moves, so the player wins exactly when that side is the bot.
			finishGame (turn < 0, false);
			return;
		}
		// The delay is set on every turn, but only Update on the bot's turn reads it.
		botTime = Time.time + botDelay;
		if (turn > 0)
			showForcedMoves (children);
	}

	// The pieces that must capture show it; during a multiple capture, only the capturing piece.
	void showForcedMoves(IList<Tree<StateActionPair>> children){
		foreach (Tree<StateActionPair> child in children) {
			BoardPieceScript piece = pieces [(int)child.value.action.piece.x, (int)child.value.action.piece.y];
			if (child.value.action.isJump () && (jumping == null || piece == jumping))
				piece.setForcedMove (true);
		}
	}

	void Update(){
		if (turn != -1 || paused || isMoving () || Time.time < botTime)
			return;
		Action action = ai.decideAction (state.layout, -1, GameInformation.getInstance ().opponent.difficulty);
		// In a multiple capture, if the AI picked a different piece, the first move of the
		// capturing piece is used instead.
		if (jumping != null && pieces [(int)action.piece.x, (int)action.piece.y] != jumping)
			action = movesOf (jumping.x, jumping.y) [0];
		move (pieces [(int)action.piece.x, (int)action.piece.y], (int)action.target.x, (int)action.target.y);
	}

	public bool isMoving(){
		return moving != null;
	}

	public int getTurn(){
		return turn;
	}

	public void undo(UndoInformation ui){
		clearMarks ();
		// The piece to take back stands on the action's target; finishedUndo completes the step
		// when the animation ends.
		moving = pieces [(int)ui.action.target.x, (int)ui.action.target.y];
		moving.startMoving (ui);
		GoogleAnalytics.getInstance ().LogEvent (EventCategory.GAME_EVENT, EventActionType.UNDO_ACTION, string.Empty, 0);
	}

	public void finishedUndo(UndoInformation ui){
		BoardPieceScript piece = moving;
		moving = null;
		// Clears the target in both grids, moves the piece back, removes a crown this move gave,
		// writes the piece at its origin, and then restores any captured piece from taken_type.
		pieces [piece.x, piece.y] = null;
		state.layout [piece.x, piece.y] = 0;
		piece.moveTo ((int)ui.action.piece.x, (int)ui.action.piece.y);
		if (ui.turnDama)
			piece.revertDama ();
		pieces [piece.x, piece.y] = piece;
		state.layout [piece.x, piece.y] = piece.type;
		if (ui.taken_type != 0)
			place ((int)ui.action.getObs ().x, (int)ui.action.getObs ().y, ui.taken_type);
		jumping = null;
		turn = ui.turn;
		nextTurn ();
	}

	public void pause(){
		paused = true;
		undoControl.pauseUndoing ();
	}

	public void resume(){
		paused = false;
		undoControl.resumeUndoing ();
	}

	// A win pays the pot, twice the bet taken when the game began; every end adds experience.
	public void finishGame(bool win, bool quit){
		// A bet of 500 pays 1000 on a win and 0 on a loss. The level and both experience
		// thresholds are taken before the new experience is added: at level 2 they are 300 and
		// 600. Turn 0 stops clicks and the bot, and a quit saves and logs without showing the
		// popup.
		GameInformation game = GameInformation.getInstance ();
		UserData user = SaveLoad.userData;
		long previousCoin = user.coin;
		long previousExp = user.experience;
		int level = user.getLevel ();
		long coin = win ? game.bet * 2 : 0;
		long exp = Utility.expCalculation (game.tableInfo.level, win);
		user.coin += coin;
		user.experience += exp;
		SaveLoad.Save ();
		turn = 0;
		clearMarks ();
		GoogleAnalytics.getInstance ().LogEvent (EventCategory.GAME_EVENT, quit ? EventActionType.GAME_QUIT : EventActionType.GAME_END, win ? "win" : "loss", coin);
		if (quit)
			return;
		PopupScript.getInstance ().initializeEndGameResult (previousCoin, coin, previousExp, user.getExpForLevel (level + 1), user.getExpForLevel (level + 2), exp, level, win);
		PopupScript.getInstance ().show ();
	}
}
