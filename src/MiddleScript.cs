/*
 * Swaps the middle content between the main menu, table selection, game board and settings, hiding
 * the switch inside a fade cycle. changeScene stores the target and starts the animation.
 * changeAtTheMiddle runs partway through it, activates the single matching panel and adjusts the
 * music.
 */
using UnityEngine;
using Data;

public class MiddleScript : MonoBehaviour,Control.IChangeSceneInterface {

	public RectTransform ingame;
	public RectTransform tableSelection;
	public RectTransform mainMenu;
	public RectTransform settings;
	private Control.Screens targetScreen;

	public Sprite[] backgroundList;

	private static MiddleScript _ins = null;

	public static MiddleScript getInstance(){
		return _ins;
	}

	void Awake(){
		_ins = this;
	}

	// Use this for initialization
	void Start () {
		GetComponent<SimpleAlphaAnimation>().StartAnimation ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void changeScene(Control.Screens scene,Data.DelayedFunctionDelegate func = null, System.EventArgs args = null){
		this.targetScreen = scene;
		// A fade time of exactly 1 is shortened to 0.5 before the cycle starts.
		if (this.GetComponent<SimpleAlphaAnimation> ().time == 1)
			this.GetComponent<SimpleAlphaAnimation> ().time = 0.5f;
		// changeAtTheMiddle is the first callback of the cycle and the caller's func the second,
		// and both receive args.
		this.GetComponent<SimpleAlphaAnimation> ().StartAnimationCycle (true, 1, Tuple.Create<DelayedFunctionDelegate, System.EventArgs> (changeAtTheMiddle, args), Tuple.Create<DelayedFunctionDelegate, System.EventArgs> (func, args));
	}

	private void changeAtTheMiddle(System.EventArgs args = null){

		// Going to settings mid-game pauses the board so that it can be resumed on returning to
		// INGAME.
		if (GameInformation.isGameActive () && targetScreen == Control.Screens.SETTINGS) {
			BoardControlScript.getInstance ().pause ();
		}

		this.ingame.gameObject.SetActive (false);
		this.tableSelection.gameObject.SetActive (false);
		this.mainMenu.gameObject.SetActive (false);
		this.settings.gameObject.SetActive (false);

		switch (targetScreen) {
		case Control.Screens.MAIN:
			this.mainMenu.gameObject.SetActive (true);
			SoundControlScript.getInstance ().adjustMusic ();
			break;
		case Control.Screens.TABLE_SELECTION:
			this.tableSelection.gameObject.SetActive (true);
			TablePanelScript.getInstance().updateTables();
			SoundControlScript.getInstance ().adjustMusic ();
			break;
		case Control.Screens.INGAME:
			this.ingame.gameObject.SetActive (true);
			// With no active game, a fresh board starts with the background at the table's index
			// in backgroundList, so that array needs an entry for every table index. Otherwise the
			// paused game resumes.
			if (!GameInformation.isGameActive ()) {
				BoardControlScript.getInstance ().start (backgroundList[GameInformation.getInstance ().tableInfo.index]);
				SoundControlScript.getInstance().adjustMusic();
			}
			else{
				BoardControlScript.getInstance ().resume ();
				SoundControlScript.getInstance ().adjustMusic ();
			}
			break;
		case Control.Screens.SETTINGS:
			this.settings.gameObject.SetActive (true);
			SoundControlScript.getInstance ().adjustMusic ();
			break;
		}
	}
}
