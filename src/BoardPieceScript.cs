/*
 * Drives one board piece in the UI. It holds the piece's grid cell, type and color, shows the
 * matching child sprite, and maps a cell to an anchored position at 132.5 units per cell plus an
 * offset of 70 by 67.5. Moves are animated through the attached SimpleMoveAnimation, and when one
 * ends the piece reports back to BoardControlScript, either as a normal move or as an undo. Clicks
 * on the player's own pieces are passed to the board script.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Data;

public class BoardPieceScript : MonoBehaviour, IPointerClickHandler
{
	public int x;
	public int y;
	public int type;
	public int color;
	public RectTransform boardControl;
	BoardControlScript boardScript;
	AllowedMovesPanelScript allowedMovesScript;
	Vector2 target;
	bool isUndo;
	UndoInformation ui;
	SimpleMoveAnimation moveAnimation;

	/// <summary>
	/// initialize must run before any move or click, because it looks up the board, allowed-moves
	/// and animation components. Color 1 or -1 shows the plain sprite, 2 or -2 shows the dama
	/// sprite, and any other value shows none.
	/// </summary>
	public void initialize(int x, int y, int type, int color){
		this.type = type;
		this.color = color;
		moveTo(x,y);

		switch (this.color) {
		case 1:
			gameObject.transform.FindChild("white_piece").gameObject.SetActive(true);
			break;
		case 2:
			gameObject.transform.FindChild("white_piece_dama").gameObject.SetActive(true);
			break;
		case -1:
			gameObject.transform.FindChild("black_piece").gameObject.SetActive(true);
			break;
		case -2:
			gameObject.transform.FindChild("black_piece_dama").gameObject.SetActive(true);
			break;
		}

		boardScript = boardControl.GetComponent<BoardControlScript> ();
		allowedMovesScript = boardScript.allowedMovesPanel.GetComponent<AllowedMovesPanelScript> ();
		moveAnimation = this.GetComponent<SimpleMoveAnimation> ();
		moveAnimation.time = 0.5f;
		isUndo = false;
	}

	/// <summary>
	/// type is doubled in every case, but color and sprites change only when color is 1 or -1.
	/// revertDama reverses this by halving type and moving color from ±2 back to ±1.
	/// </summary>
	public void changeToDama(){
		type *= 2;
		if (color == 1) {
			color = 2;
			gameObject.transform.FindChild ("white_piece").gameObject.SetActive (false);
			gameObject.transform.FindChild ("white_piece_dama").gameObject.SetActive (true);
		}else
		if (color == -1) {
			color = -2;
			gameObject.transform.FindChild ("black_piece").gameObject.SetActive (false);
			gameObject.transform.FindChild ("black_piece_dama").gameObject.SetActive (true);
		}
	}

	public void revertDama(){
		type /= 2;
		if (color == 2) {
			color = 1;
			gameObject.transform.FindChild ("white_piece").gameObject.SetActive (true);
			gameObject.transform.FindChild ("white_piece_dama").gameObject.SetActive (false);
		}else
		if (color == -2) {
			color = -1;
			gameObject.transform.FindChild ("black_piece").gameObject.SetActive (true);
			gameObject.transform.FindChild ("black_piece_dama").gameObject.SetActive (false);
		}
	}

	public bool isMoving(){
		return moveAnimation.isMoving ();
	}
	/// <summary>
	/// For an undo, the target is the action's piece cell, and isUndo makes finishedMoving call
	/// finishedUndo with the saved record. Unlike a normal move, it keeps whatever animation time
	/// was last set and plays no sound.
	/// </summary>
	public void startMoving(UndoInformation ui){
		if(isMoving())
			return;
		this.ui = ui;
		isUndo = true;
		target = ui.action.piece;
		// Moving the piece to the last sibling draws it above the other pieces while it travels.
		gameObject.transform.SetAsLastSibling ();
		// For example, cell (2,3) maps to (2*132.5+70, 3*132.5+67.5) = (335, 465).
		Vector2 pos = new Vector2 (target.x * 132.5f + 70f, target.y * 132.5f + 67.5f);
		Vector2 initPos = gameObject.GetComponent<RectTransform> ().anchoredPosition;
		moveAnimation.from = initPos;
		moveAnimation.to = pos;
		moveAnimation.forward (finishedMoving);
	}
	/// <summary>
	/// A call made while a move animation is running is ignored.
	/// </summary>
	public void startMoving(int x, int y){
		if (isMoving ())
			return;
		target = new Vector2 (x,y);
		gameObject.transform.SetAsLastSibling ();
		Vector2 pos = new Vector2 (target.x * 132.5f + 70f, target.y * 132.5f + 67.5f);
		Vector2 initPos = gameObject.GetComponent<RectTransform> ().anchoredPosition;
		moveAnimation.from = initPos;
		moveAnimation.to = pos;
		moveAnimation.time = SaveLoad.userData.settings.timeScale;
		moveAnimation.forward (finishedMoving);
		SoundControlScript.getInstance ().playSound (SoundsName.PIECE_MOVE);
	}
	/// <summary>
	/// Places the piece at once, with no animation. Both anchors are set to (0,0), so the position
	/// is measured from the parent's bottom-left corner.
	/// </summary>
	public void moveTo(int x, int y){
		this.x = x;
		this.y = y;
		Vector2 pos = new Vector2 (this.x * 132.5f + 70f, this.y * 132.5f + 67.5f);
		gameObject.GetComponent<RectTransform> ().anchoredPosition = pos;
		Vector2 anchor = new Vector2 (0,0);
		gameObject.GetComponent<RectTransform> ().anchorMin = anchor;
		gameObject.GetComponent<RectTransform> ().anchorMax = anchor;
	}
	/// <summary>
	/// A positive type shows the user highlight; zero or a negative type shows the opponent
	/// highlight.
	/// </summary>
	public void setHighLight(bool active){
		if (type > 0)
		gameObject.transform.FindChild ("pressed_user").gameObject.SetActive (active);
		else
		gameObject.transform.FindChild ("pressed_opponent").gameObject.SetActive (active);
	}
	public void setForcedMove(bool active){
		gameObject.transform.FindChild ("forced_move").gameObject.SetActive (active);
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
		
	public void finishedMoving(System.EventArgs args = null){
		if (isUndo)
			boardScript.finishedUndo (ui);
		else
			boardScript.finishedMoving ((int)target.x, (int)target.y);
		isUndo = false;
	}
	/// <summary>
	/// When eventData is null, as in a call from code, the ownership and double-click checks are
	/// skipped and the click always reaches the board script. A real click on a piece with a
	/// negative type is ignored.
	/// </summary>
	public void OnPointerClick(PointerEventData eventData){
		if (eventData != null) {
			if (type < 0)
				return;
			if (eventData.clickCount > 1) {	
				// A double click is passed on to the allowed-move marker at this piece's cell.
				allowedMovesScript.getAllowedMove (x, y).OnPointerClick (eventData);
				return;
			}
		}
		SoundControlScript.getInstance ().playSound (SoundsName.CLICK);
		boardScript.clickedPiece (this);
	}
}
