/*
 * While active, spawns up to four arrow copies at random points inside a fixed rectangle. Each
 * arrow rises 75 units while fading in and out, and is destroyed when its move ends. start and
 * Stop only switch spawning on and off; arrows already on screen finish on their own.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Carries the arrow instance to cleanArrow, so the move callback knows which arrow to destroy and
/// remove from the list.
/// </summary>
public class CleanArrowEventArgs:System.EventArgs{
	public RectTransform arrow;
	public CleanArrowEventArgs(RectTransform a){
		arrow = a;
	}
}
public class LevelUpAnimation : MonoBehaviour {
	bool active = false;
	public RectTransform arrowPrefab;
	Vector2[] range = {new Vector2(39.5f,71.5f), new Vector2(374.5f,166f)};
	List<RectTransform> arrows = new List<RectTransform> ();

	public void start(){
		if (active)
			return;
		active = true;
	}
	public void Stop(){
		if (!active)
			return;
		active = false;
	}

	// Update is called once per frame
	void Update () {
		if (!active)
			return;
		if (arrows.Count >= 4)
			return;
		var r = new System.Random ();
		// The chance of spawning in a frame falls as arrows accumulate: about 75% with none on
		// screen, 60% with one, 45% with two and 30% with three.
		if (r.Next (1000000) <= 750000 - arrows.Count * 150000) {
			var arrow = Instantiate (arrowPrefab, transform) as RectTransform;
			arrow.anchoredPosition = range [0] +(range [1] - range [0]) * (float)r.NextDouble ();
			arrow.GetComponent<SimpleMoveAnimation> ().from = arrow.anchoredPosition;
			arrow.GetComponent<SimpleMoveAnimation> ().to = arrow.anchoredPosition + new Vector2 (0, 75);
			// A new arrow whose x lies within 80 units of a live arrow is destroyed, which keeps
			// arrows from overlapping side by side.
			if (checkCloseness (arrow)) {
				Destroy (arrow.gameObject);
				return;
			}

			arrow.GetComponent<SimpleAlphaAnimation> ().StartAnimationCycle (false, 1);
			arrow.GetComponent<SimpleMoveAnimation> ().forward (cleanArrow, new CleanArrowEventArgs (arrow));
			arrow.gameObject.SetActive(true);
			arrows.Add (arrow);
		}
	}
	bool checkCloseness(RectTransform newArrow){
		foreach(var arrow in this.arrows){
			if (System.Math.Abs (arrow.anchoredPosition.x-newArrow.anchoredPosition.x) < 80f)
				return true;
		}
		return false;
	}
	public void cleanArrow(System.EventArgs args = null){
		var arrow = (args as CleanArrowEventArgs).arrow;
		Destroy (arrow.gameObject);
		arrows.Remove (arrow);
	}
}
