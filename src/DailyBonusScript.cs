/*
 * Shows a daily-bonus panel when the saved user data reports a positive bonus. A click credits
 * that amount, saves and fades the panel out, then the bonus is re-checked on a repeating
 * real-time timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DailyBonusScript : MonoBehaviour,IPointerClickHandler {

	public RectTransform dailyBonus;
	public Text coinText;
	public SimpleAlphaAnimation dailyAnimation;

	// Use this for initialization
	void Start () {
		checkBonus ();
	}

	/// <summary>
	/// With no bonus the panel is hidden.
	/// </summary>
	private void checkBonus(){
		long bonus = Data.SaveLoad.userData.calculateBonus ();

		if (bonus > 0) {
			this.dailyBonus.gameObject.SetActive (true);
			coinText.text = bonus.ToString ();
			dailyAnimation.StartAnimation ();
			GoogleAnalytics.getInstance ().LogEvent (EventCategory.DAILY_BONUS_EVENT, EventActionType.SHOW_BONUS, string.Empty, bonus);
		} else {
			this.dailyBonus.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Loops forever, re-checking after each wait of 54000 seconds of real time, which
	/// Time.timeScale does not slow down.
	/// </summary>
	private IEnumerator timerCheck(){
		while (true) {
			yield return new WaitForSecondsRealtime (54000);
			checkBonus ();
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnPointerClick(PointerEventData eventData){
		// The amount is read back from the label that checkBonus wrote, so long.Parse needs that
		// label to hold only digits.
		long bonus = long.Parse (coinText.text);
		Data.SaveLoad.userData.acceptBonus (bonus);
		Data.SaveLoad.Save ();
		dailyAnimation.StartAnimationBackward (updateValues);
		GoogleAnalytics.getInstance ().LogEvent (EventCategory.DAILY_BONUS_EVENT, EventActionType.ACCEPT_BONUS, string.Empty, bonus);
		SoundControlScript.getInstance().playSound(SoundsName.CLICK);
	}

	/// <summary>
	/// Runs when the backward animation ends, so the panel is hidden only after it has faded out.
	/// </summary>
	private void updateValues(System.EventArgs args = null){
		UserBarScript.getInstance ().refreshValues ();
		StartCoroutine (timerCheck ());
		dailyBonus.gameObject.SetActive (false);
	}
}
