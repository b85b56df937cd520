/*
 * Finds the 64 overlay squares, which are child objects named "x_y" with x and y from 0 to 7, and
 * switches their highlights. Vector2 coordinates are cast to int, so fractions are truncated. When
 * no child has the name, FindChild returns null and the following .gameObject access throws.
 */
using UnityEngine;

public class AllowedMovesPanelScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
    
    public AllowedMoveScript getAllowedMove(Vector2 coordinates)
    {
        int x = (int)coordinates.x;
        int y = (int)coordinates.y;
        return getAllowedMove(x, y);
    }
    
    public AllowedMoveScript getAllowedMove(int x, int y)
    {
        GameObject child = gameObject.transform.FindChild(x + "_" + y).gameObject;
        return child.GetComponent<AllowedMoveScript>();
    }
    
    public void showAvaliableMove(Vector2 coordinates, int type)
    {
        int x = (int)coordinates.x;
        int y = (int)coordinates.y;
        GameObject child = gameObject.transform.FindChild(x + "_" + y).gameObject;
        AllowedMoveScript allowedMove = child.GetComponent<AllowedMoveScript>();
        allowedMove.highlight(true, type);
    }
    
    /// <summary>
    /// Clears both overlays on every square: type 1 hides turn_user and type -1 hides
    /// turn_opponent, and each call also marks the square as not clickable.
    /// </summary>
    public void hideAllAvaliableMoves()
    {
        for (int x = 0; x < 8; ++x)
        {
            for (int y = 0; y < 8; ++y)
            {
                GameObject child = gameObject.transform.FindChild(x + "_" + y).gameObject;
                AllowedMoveScript allowedMove = child.GetComponent<AllowedMoveScript>();
                allowedMove.highlight(false, 1);
                allowedMove.highlight(false, -1);
            }
        }
    }
    
    /// <summary>
    /// Hides only the overlay matching the sign of type. Each call still sets the square's
    /// clickable flag to false, even where the other overlay stays visible.
    /// </summary>
    public void hideAllAvaliableMoves(int type)
    {
        for (int x = 0; x < 8; ++x)
        {
            for (int y = 0; y < 8; ++y)
            {
                GameObject child = gameObject.transform.FindChild(x + "_" + y).gameObject;
                AllowedMoveScript allowedMove = child.GetComponent<AllowedMoveScript>();
                allowedMove.highlight(false, type);
            }
        }
    }
}
