/*
 * Changes a RectTransform's localScale in a straight line between from and to over time seconds,
 * stepping in FixedUpdate forward, backward or back and forth. A one-way run calls its completion
 * callback once at the end. A cycle run calls the next callback in its list at each turn-around
 * and again at the end. pause and resume keep the current progress, while stop snaps to the end
 * being approached and clears all state without calling anything.
 */
using UnityEngine;
using Data;

public class ScaleAnimation : MonoBehaviour {
	public Vector3 from;
	public Vector3 to;
	public float time;
	protected bool working = false;
	protected bool reverse = false;

	protected int cycleFuncIndex;
	protected int cycleCount;
	protected bool cycle;

	protected DelayedFunctionDelegate function = null;
	protected System.EventArgs functionArgs = null;

	protected Tuple<DelayedFunctionDelegate, System.EventArgs>[] cycleFuncs;
	
	/// <summary>
	/// start leaves reverse unchanged, so it grows toward to only when reverse is already false, as
	/// it is after a finished run or stop.
	/// </summary>
	public void start(DelayedFunctionDelegate f = null, System.EventArgs args = null){
		cycle = false;
		function = f;
		functionArgs = args;
		working = true;
	}
	public void stop(){
		if(!working) return;
		GetComponent<RectTransform> ().localScale = reverse?from:to;
		this.reverse = false;
		this.cycle = false;
		this.cycleCount = 0;
		function = null;
		working = false;
		functionArgs = null;
	}
	public void pause(){
		if(!working) return;
		working = false;
	}
	public void resume(){
		if(working) return;
		working = true;
	}
	public void goBack(DelayedFunctionDelegate f = null, System.EventArgs args = null){
		reverse = true;
		cycle = false;
		function = f;
		functionArgs = args;
		working = true;
	}
	/// <summary>
	/// count is the number of turn-arounds. With count 1 and reverse false, the scale grows to to,
	/// calls funcArgs[0], shrinks back to from, then calls funcArgs[1].
	/// </summary>
	public void startCycle(bool reverse, int count = 1, params Tuple<DelayedFunctionDelegate, System.EventArgs>[] funcArgs){
		cycleFuncs = funcArgs;
		cycleCount = count;
		cycleFuncIndex = 0;
		cycle = true;
		this.reverse = reverse;
		working = true;
	}

	/// <summary>
	/// The step is the whole from-to change times fixedDeltaTime / time; with 0.02 s ticks and time
	/// 0.5, that is 4% of the change per tick. A run counts as done once it is less than one step
	/// from its end, which prevents overshooting.
	/// </summary>
	public bool isOnTarget(){
		Vector3 delta = (to - from) * (reverse ? -1 : 1) * ((Time.fixedDeltaTime)) / time;
		if (reverse)
			if ((GetComponent<RectTransform> ().localScale - from).magnitude < delta.magnitude) {
				return true;
			}
		if (!reverse)
			if ((GetComponent<RectTransform> ().localScale - to).magnitude < delta.magnitude) {
				return true;
			}
		return false;
	}
	public bool isWorking(){
		return working;
	}
	// Update is called once per frame
	void FixedUpdate () {
		if (working) {
			if (isOnTarget ()) {
				// Snapping to the exact end removes the leftover gap that was smaller than one
				// step.
				GetComponent<RectTransform> ().localScale = !reverse ? to : from;
				if (cycleCount > 0) {
					if (cycleFuncs != null)
						if (cycleFuncIndex < cycleFuncs.Length)
							if (cycleFuncs [cycleFuncIndex].Item1 != null) {
								cycleFuncs [cycleFuncIndex].Item1 (cycleFuncs [cycleFuncIndex].Item2);
						}
					reverse = !reverse;
					cycleCount -= 1;
					cycleFuncIndex += 1;
				} else {
					working = false;
					reverse = false;
					if(!cycle){
						if (function != null)
							function (functionArgs);
					}else{
						cycle = false;
						if (cycleFuncs != null)
							if (cycleFuncIndex < cycleFuncs.Length)
								if (cycleFuncs [cycleFuncIndex].Item1 != null) {
									cycleFuncs [cycleFuncIndex].Item1 (cycleFuncs [cycleFuncIndex].Item2);
							}
					}
				}
				return;
			}
			Vector3 delta = (to - from) * (reverse ? -1 : 1) * ((Time.fixedDeltaTime)) / time;
				RectTransform rt = GetComponent<RectTransform> ();
				rt.localScale = rt.localScale + delta;
		}
	}
}
