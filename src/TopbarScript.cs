/*
 * Drives the top bar. changeScene shows the sub-panel for the target screen and slides the bar in
 * or out. Other methods fill in the opponent's coins, level, name and avatar and the game's total
 * bet, and back returns to the main screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Data;

public class TopbarScript : MonoBehaviour,Control.IChangeSceneInterface {

	private static TopbarScript _ins = null;
	public Text opponentNameText;
	public Text opponentLevelText;
	public Text opponentCoinText;
	public Text totalBetText;
	public Button settingsBackButton;

	public RectTransform table_selection;
	public RectTransform ingame;
	public RectTransform settings;

	public AvatarScript opponentAvatar;

	public static TopbarScript getInstance(){
		return _ins;
	}

	/// <summary>
	/// MainControlScript.currentScreen still holds the screen being left here. So the bar slides in
	/// only when leaving MAIN and slides out when going to MAIN, and moves between other screens
	/// only swap sub-panels.
	/// </summary>
	public void changeScene(Control.Screens scene,Data.DelayedFunctionDelegate func = null, System.EventArgs args = null){
		switch (scene) {
			case Control.Screens.MAIN:
				GetComponent<SimpleMoveAnimation> ().backward ();
				this.table_selection.gameObject.SetActive (false);
				this.ingame.gameObject.SetActive (false);
				this.settings.gameObject.SetActive (false);
				break;
			case Control.Screens.TABLE_SELECTION:
				this.table_selection.gameObject.SetActive (true);
			if (MainControlScript.getInstance ().currentScreen == Control.Screens.MAIN)
				GetComponent<SimpleMoveAnimation> ().forward ();
				this.ingame.gameObject.SetActive (false);
				this.settings.gameObject.SetActive (false);
				break;
			case Control.Screens.INGAME:
				this.ingame.gameObject.SetActive (true);
			if (MainControlScript.getInstance ().currentScreen == Control.Screens.MAIN)
				GetComponent<SimpleMoveAnimation> ().forward ();
				this.table_selection.gameObject.SetActive (false);
				this.settings.gameObject.SetActive (false);
				break;
			case Control.Screens.SETTINGS:
				this.settings.gameObject.SetActive (true);
			if (MainControlScript.getInstance ().currentScreen == Control.Screens.MAIN)
				GetComponent<SimpleMoveAnimation> ().forward ();
				this.table_selection.gameObject.SetActive (false);
				this.ingame.gameObject.SetActive (false);
				break;
		}
	}

	public void setOpponentInfo(Data.OpponentInfo opponent, Data.TableInfo tableInfo){
		opponentCoinText.text = Utility.FormatForCoin (opponent.coin);

		// The level shown comes from the table, not from the opponent.
		opponentLevelText.text = tableInfo.level.ToString ();
		opponentNameText.text = opponent.name;
		opponentAvatar.setAvatar (opponent.picture_index);
	}

	/// <summary>
	/// If the current screen is already MAIN, changeScene does nothing, but the click is still
	/// logged and played as a sound.
	/// </summary>
	public void back(){
		MainControlScript.getInstance().changeScene (Control.Screens.MAIN);
		GoogleAnalytics.getInstance ().LogEvent (EventCategory.BUTTON_EVENT, EventActionType.CLICK, "Table Selection Back", 0);
		SoundControlScript.getInstance ().playSound (SoundsName.CLICK);
	}

	public void setTotalBet(long bet){
		totalBetText.text = Utility.FormatForCoin (bet);
	}
	
	void Awake () {
		_ins = this;
	}

	// Use this for initialization
	void Start () {
	}

	void Update () {
	
	}
}
