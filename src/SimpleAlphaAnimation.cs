/*
 * Fades a CanvasGroup's alpha in a straight line between from and to over time seconds, with the
 * same one-way, backward and cycle modes, step size, snapping and callback order as
 * ScaleAnimation. It differs in that both one-way starts reset the direction and the cycle count.
 */
using UnityEngine;
using Data;
using System;

/// <summary>
/// Unity adds a CanvasGroup when this component is added, and every alpha read and write below
/// depends on it.
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class SimpleAlphaAnimation : MonoBehaviour {
	public float from;
	public float to;
	public float time;
	protected bool working = false;
	protected bool reverse = false;

	protected int cycleFuncIndex;
	protected int cycleCount;
	protected bool cycle;

	protected DelayedFunctionDelegate function = null;
	protected System.EventArgs functionArgs = null;

	protected Data.Tuple<DelayedFunctionDelegate, System.EventArgs>[] cycleFuncs;
	
	/// <summary>
	/// Because reverse and cycleCount are reset, this always fades toward to, starting from the
	/// current alpha. Any unfinished cycle and its remaining callbacks are dropped.
	/// </summary>
	public void StartAnimation(DelayedFunctionDelegate f = null, System.EventArgs args = null){
		reverse = false;
		cycle = false;
		cycleCount = 0;
		function = f;
		functionArgs = args;
		working = true;
	}
	/// <summary>
	/// Snaps alpha to the end being approached without calling the stored callback.
	/// </summary>
	public void StopAnimation(){
		if(!working) return;
		this.GetComponent<CanvasGroup> ().alpha = reverse ? from : to;
		this.reverse = false;
		this.cycle = false;
		this.cycleCount = 0;
		function = null;
		working = false;
		functionArgs = null;
	}
	public void PauseAnimation(){
		if(!working) return;
		working = false;
	}
	public void ResumeAnimation(){
		if(working) return;
		working = true;
	}
	public void StartAnimationBackward(DelayedFunctionDelegate f = null, System.EventArgs args = null){
		reverse = true;
		cycle = false;
		cycleCount = 0;
		function = f;
		functionArgs = args;
		working = true;
	}
	/// <summary>
	/// LevelUpAnimation calls this with (false, 1) and no callbacks, which gives one fade to to
	/// followed by one fade back to from.
	/// </summary>
	public void StartAnimationCycle(bool reverse, int count = 1, params Data.Tuple<DelayedFunctionDelegate, System.EventArgs>[] funcArgs){
		cycleFuncs = funcArgs;
		cycleCount = count;
		cycleFuncIndex = 0;
		cycle = true;
		this.reverse = reverse;
		working = true;
	}

	/// <summary>
	/// For example, with from 0, to 1, time 1 and 0.02 s ticks, the step is 0.02 and the fade ends
	/// once alpha is within 0.02 of its end.
	/// </summary>
	public bool isOnTarget(){
		float delta = (to - from) * (reverse ? -1 : 1) * ((Time.fixedDeltaTime)) / time;
		if (reverse && Math.Abs(this.GetComponent<CanvasGroup> ().alpha - from) < Math.Abs(delta)) {
			return true;
		}
		if (!reverse && Math.Abs(this.GetComponent<CanvasGroup> ().alpha - to) < Math.Abs(delta)) {
			return true;
		}
		return false;
	}

	// Use this for initialization
	void Start () {		
	}
	
	// Update is called once per frame
	void Update () {	
	}

	void FixedUpdate () {
		if (working) {
			if (isOnTarget ()) {
				// Sets alpha exactly to the end, so the leftover gap of less than one step does
				// not remain.
				this.GetComponent<CanvasGroup> ().alpha = !reverse ? to : from;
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
			float delta = (to - from) * (reverse ? -1 : 1) * ((Time.fixedDeltaTime)) / time;
				this.GetComponent<CanvasGroup>().alpha = this.GetComponent<CanvasGroup>().alpha + delta;
		}
	}
}
