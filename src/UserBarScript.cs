/*
 * Shows the player's name, coins, level, avatar and undo count from saved data. On screen changes
 * it shows the matching sub-panel, sliding the bar out for settings and back in afterwards.
 * refreshCoin animates the coin label from a given start to the saved total.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UserBarScript : MonoBehaviour,IEventSystemHandler,Control.IChangeSceneInterface {

	private static UserBarScript _ins = null;

	public Text userNameText;
	public Text userCoinText;
	public Text userLevelText;

	public TextValueIncreaseAnimation userCoinAnimation;

	public GameObject undoImage;
	public Text undoCountText;

	public RectTransform tableSelection;
	public RectTransform ingame;
	public RectTransform mainMenu;
	public RectTransform avatar;

	public static UserBarScript getInstance(){
		return _ins;
	}

	void Awake(){
		_ins = this;
	}

	// Use this for initialization
	void Start () {
		this.refreshValues ();
		GetComponent<SimpleMoveAnimation> ().forward ();
	}

	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Sets every label directly from saved data with no animation; the bonus, game start and popup
	/// code call it after coins change.
	/// </summary>
	public void refreshValues(){
		userNameText.text = Data.SaveLoad.userData.name;
		userCoinText.text = Utility.FormatForCoin (Data.SaveLoad.userData.coin);
		userLevelText.text = Data.SaveLoad.userData.getLevel ().ToString ();
		avatar.GetComponent<AvatarScript> ().setAvatar (-1);
	}

	public void refreshCoin(long coin){
		// Counts from the given value to the saved total, for example from 800 to a saved 1000.
		userCoinAnimation.StartAnimation (coin, Data.SaveLoad.userData.coin);
	}

	/// <summary>
	/// The label is always updated, but the image toggles only when the count crosses zero: hidden
	/// at 0 or below, shown above 0.
	/// </summary>
	public void refreshUndoCount(int newCount){
		undoCountText.text = newCount.ToString();
		if (undoImage.activeSelf) {
			if (newCount <= 0)
				undoImage.SetActive (false);
		} else {
			if (newCount > 0)
				undoImage.SetActive (true);
		}
	}

	public void setAvatar(bool change = false){
		avatar.GetComponent<AvatarScript> ().setAvatar (-1);
		GoogleAnalytics.getInstance ().LogEvent (EventCategory.PROFILE_EVENT, EventActionType.CHANGE_AVATAR, string.Empty, Data.SaveLoad.userData.picture_index);
	}

	public void refreshLevel(){
		userLevelText.text = Data.SaveLoad.userData.getLevel ().ToString ();
	}

	public void changeScene(Control.Screens scene,Data.DelayedFunctionDelegate func = null, System.EventArgs args = null){

		// All three sub-panels are hidden first. SETTINGS has no case, so it leaves them all
		// hidden.
		this.tableSelection.gameObject.SetActive (false);
		this.ingame.gameObject.SetActive (false);
		this.mainMenu.gameObject.SetActive (false);
		switch (scene) {
		case Control.Screens.MAIN:
			mainMenu.gameObject.SetActive (true);
			break;
		case Control.Screens.TABLE_SELECTION:
			this.tableSelection.gameObject.SetActive (true);
			break;
		case Control.Screens.INGAME:
			this.ingame.gameObject.SetActive (true);
			break;
		}

		// currentScreen still names the screen being left, so the bar slides back in only when
		// leaving SETTINGS.
		if (scene == Control.Screens.SETTINGS)
			GetComponent<SimpleMoveAnimation> ().backward ();
		else if (MainControlScript.getInstance ().currentScreen == Control.Screens.SETTINGS)
			GetComponent<SimpleMoveAnimation> ().forward ();
	}
}
