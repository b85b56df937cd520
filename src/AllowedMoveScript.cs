/*
 * One clickable square of the board overlay. highlight shows the "turn_user" child for a positive
 * type or "turn_opponent" otherwise, and records whether the square is active. A click on an
 * active square hands its coordinates to BoardControlScript.movePiece.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AllowedMoveScript : MonoBehaviour, IPointerClickHandler
{
    public RectTransform boardControl;
    BoardControlScript boardControlScript;
    bool highlighted;
    
	// Use this for initialization
	void Start ()
    {
        boardControlScript = boardControl.GetComponent<BoardControlScript>();
        highlighted = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
    
    public void highlight(bool value, int type)
    {
        highlighted = value;
        if (type > 0)
        {
            gameObject.transform.FindChild("turn_user").gameObject.SetActive(value);
        }
        else
        {
            gameObject.transform.FindChild("turn_opponent").gameObject.SetActive(value);
        }
    }
    
    #region IPointerClickHandler implementation
    
    public void OnPointerClick (PointerEventData eventData)
    {
        if (!highlighted) return;

        // Characters 0 and 2 of the name hold single digits, so a square named "3_5" gives x = 3
        // and y = 5.
        int x = gameObject.name[0] - '0';
        int y = gameObject.name[2] - '0';
        boardControlScript.movePiece(x, y);
    }
    
    #endregion
}
