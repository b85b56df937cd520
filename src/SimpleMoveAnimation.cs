/*
 * Moves the object's anchored position in a straight line from from to to, or back again, over
 * time seconds, then snaps to the end and calls the stored callback. Board pieces and level-up
 * arrows both rely on that callback to learn that a move has ended. stop ends a move early, snaps
 * to the end, and calls the callback passed to stop rather than the one given at the start.
 */
using UnityEngine;
using Data;
using System;

public class SimpleMoveAnimation : MonoBehaviour {
	public Vector2 from;
	public Vector2 to;
	public float time;
	bool reverse = false;
	bool moving = false;
	DelayedFunctionDelegate function = null;
	protected System.EventArgs functionArgs = null;
	

	/// <summary>
	/// forward does not place the object at from; it starts from wherever the object is, moving at
	/// the from-to speed.
	/// </summary>
	public void forward(DelayedFunctionDelegate f = null, System.EventArgs args = null){
		moving = true;
		reverse = false;
		function = f;
		functionArgs = args;
	}
	public void stop(DelayedFunctionDelegate f = null, System.EventArgs args = null){
		if (!moving)
			return;
		this.gameObject.GetComponent<RectTransform> ().anchoredPosition = reverse?from:to;
		moving = false;
		reverse = false;
		function = f;
		functionArgs = args;
		if (function != null)
			function (functionArgs);
	}
	public void backward(DelayedFunctionDelegate f = null, System.EventArgs args = null){
		moving = true;
		reverse = true;
		function = f;
		functionArgs = args;
	}

	/// <summary>
	/// Comparing the current distance with the distance two steps ahead is the same as asking
	/// whether the end is less than one step away. The test is also true once the object has passed
	/// the end.
	/// </summary>
	public bool isOnTarget(){
		Vector2 deltaPos = (to - from) * (reverse?-1:1) * ((Time.fixedDeltaTime)) / time;
		if (Vector2.Distance (reverse ? from : to,
			this.gameObject.GetComponent<RectTransform> ().anchoredPosition) < 
			Vector2.Distance (reverse ? from : to, 
				this.gameObject.GetComponent<RectTransform> ().anchoredPosition + 2f * deltaPos)) {
			return true;
		}
		return false;
	}
	public bool isMoving(){
		return moving;
	}

	void FixedUpdate () {
		if (moving) {
			if (isOnTarget ()) {
				this.gameObject.GetComponent<RectTransform> ().anchoredPosition = reverse ? from : to;
				moving = false;
				reverse = false;
				if(function != null)
					function(functionArgs);
				return;
			}
			Vector2 deltaPos = (to - from) * (reverse?-1:1) * ((Time.fixedDeltaTime)) / time;
			this.transform.Translate (deltaPos);
		}
	}
}
