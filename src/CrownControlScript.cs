/*
 * Fades in crown 0 for the user or crown 1 otherwise; HideAll sets every crown's alpha to 0 at
 * once.
 */
using UnityEngine;

public class CrownControlScript : MonoBehaviour {
	public SimpleAlphaAnimation[] crowns;

	public void Show(bool user){
		crowns [user ? 0 : 1].StartAnimation ();
	}
	public void HideAll(){
		foreach(var crown in crowns){
			crown.GetComponent<CanvasGroup> ().alpha = 0;
		}
	}
}
