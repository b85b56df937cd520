/*
 * Loads game data at startup and switches screens by telling the top bar, middle area and user bar
 * to change in step, then records the current and previous screen. playGame sets up a match
 * against a bot, takes the bet from the saved coins and moves to the in-game screen.
 */
using UnityEngine;

public class MainControlScript : MonoBehaviour,Control.IChangeSceneInterface {

	private static MainControlScript _ins = null;

	public RectTransform topbar;
	public RectTransform userbar;
	public RectTransform middle;

	private TopbarScript topbarScript;
	private MiddleScript middleScript;
	private UserBarScript userBarScript;

	public Control.Screens currentScreen;
	private Control.Screens previousScreen;

	public static MainControlScript getInstance(){
		return _ins;
	}

	/// <summary>
	/// The bars are cached here before any changeScene call can reach them. Opponent data is parsed
	/// by a coroutine, so it may not be ready when playGame runs.
	/// </summary>
	void Awake(){
		_ins = this;
		topbarScript = topbar.GetComponent<TopbarScript> ();
		middleScript = middle.GetComponent<MiddleScript> ();
		userBarScript = userbar.GetComponent <UserBarScript> ();
		StartCoroutine (Data.OpponentInfo.parse ());
		Data.TableInfo.initialize ();
		Data.SaveLoad.Load ();
	}

	void Start () {
		GoogleAnalytics.getInstance ().StartSession ();
		GoogleAnalytics.getInstance ().LogScreen (Control.Screens.MAIN);
		SoundControlScript.getInstance ().adjustMusic ();
		SoundControlScript.getInstance ().adjustSound ();
	}
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Because changeScene swaps previous and current, repeated calls flip between the same two
	/// screens.
	/// </summary>
	public void changePreviousScreen(){
		changeScene (previousScreen);
	}

	public void playGame(Data.TableInfo tableInfo,long bet, Control.Screens comingScreen){
		// The bot list is filled by the coroutine started in Awake, and until then a play request
		// does nothing.
		if (Data.OpponentInfo.bots == null)
			return;

		Data.OpponentInfo opponent = Data.OpponentInfo.getBotForTable (tableInfo);

		Data.GameInformation.generateGame(bet,opponent,tableInfo, comingScreen);

		TopbarScript.getInstance ().setOpponentInfo (opponent, tableInfo);
		// The shown pot is both stakes: a bet of 500 shows 1000.
		TopbarScript.getInstance ().setTotalBet (bet * 2);

		Data.SaveLoad.userData.coin -= bet;
		Data.SaveLoad.Save ();
		UserBarScript.getInstance ().refreshValues ();

		getInstance ().changeScene (Control.Screens.INGAME);
	}

	public void changeScene(Control.Screens scene,Data.DelayedFunctionDelegate func = null, System.EventArgs args = null){
		if (currentScreen == scene) {
			return;
		}

		// The bars read currentScreen while it still names the screen being left, so it is updated
		// only after them.
		this.topbarScript.changeScene (scene,func,args);
		this.middleScript.changeScene (scene,func,args);
		this.userBarScript.changeScene (scene,func,args);

		previousScreen = currentScreen;
		currentScreen = scene;

		GetComponent<CrownControlScript> ().HideAll ();
		GoogleAnalytics.getInstance ().LogScreen (scene);
	}
}
