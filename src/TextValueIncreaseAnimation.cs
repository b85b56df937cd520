/*
 * Counts a Text field from one whole number up to another in equal steps each frame. The step size
 * comes from the frame time at the moment StartAnimation is called, so the count takes about time
 * seconds at a steady frame rate. Coin formatting is applied only to the final value.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextValueIncreaseAnimation : MonoBehaviour {
	public Text field;
	public float time = 0;
	bool working = false;
	double current;
	double target;
	double step;
	public bool isCoin;
	public void StartAnimation(long current, long target){
		this.current = current;
		this.target = target;
		this.step = (this.target - this.current) * (Time.deltaTime / time);
		working = true;
	}
	public void Stop(){
		working = false;
	}
	// Update is called once per frame
	void Update () {
		if (!working)
			return;
		// If target is at or below current, the count ends at once and shows target.
		if(current >= target){
			current = target;
			working = false;
		}else{
			// The last step is shortened to the remaining gap so the count never passes target.
			double dif = target - current;
			if(dif < step)
				this.current += dif;			
			else
				this.current += step;
		}		
		if (isCoin && !working) {
			field.text = Utility.FormatForCoin ((long)this.current);
		} else {
			field.text = ((long)this.current).ToString ();			
		}
	}
}
