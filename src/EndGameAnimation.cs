/*
 * The visual behind the result of a game: the victory one or the loss one.
 */
using UnityEngine;

public class EndGameAnimation : MonoBehaviour {
	public GameObject victory;
	public GameObject loss;

	public void ActivateAnimation(bool win){
		victory.SetActive (win);
		loss.SetActive (!win);
	}

	public void DeactivateAnimation(){
		victory.SetActive (false);
		loss.SetActive (false);
	}
}
