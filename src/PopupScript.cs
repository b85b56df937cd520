/*
 * Queues popup requests as typed data objects and displays them one at a time in a single panel.
 * Each initialize method pushes a request onto a stack and logs it; show pops the newest one,
 * fills the matching sub-view and slides it in. close slides it out and then shows the next queued
 * request or hides the panel. The position field tracks the state: 0 is hidden, 1 is closing and 2
 * is visible. End-game results run extra animations once the slide-in finishes, and closing them
 * returns to the screen the game came from.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Data;

/// <summary>
/// Base class for queued requests; type selects which view show builds.
/// </summary>
public class PopupInformation
{
	public PopupType type;
}

public class PopupNotification : PopupInformation
{
	public PopupNotification(string title, string message, bool endgame = false)
	{
		this.type = PopupType.NOTIFICATION;
		this.title = title;
		this.message = message;
		this.endgame = endgame;
	}

	public string title;
	public string message;
	public bool endgame;
}

public class PopupMoneySelection : PopupInformation
{
	public PopupMoneySelection(TableSelectionScript table, long value = 0)
	{
		this.type = PopupType.MONEY_SELECTION;
		this.table = table;
		// Here 0 means no previous bet, and show then starts the slider at the table minimum.
		this.value = (int) value;
	}

	public TableSelectionScript table;
	public int value;
}

public class PopupIngameQuit : PopupInformation
{
	public PopupIngameQuit()
	{
		this.type = PopupType.INGAME_QUIT;
	}
}

/// <summary>
/// Carries the result view's numbers: coins before the game and coins won, the experience values
/// for the experience bar, the level and the win flag.
/// </summary>
public class PopUpEndGameInformation : PopupInformation
{

	public PopUpEndGameInformation(long previousCoin, long coin, long currentExp, long nextExp, long nextTwoExp, long expAddition, long level, bool win)
	{
		this.type = PopupType.ENDGAME_RESULT;
		this.previousCoin = previousCoin;
		this.coin = coin;
		this.currentExp = currentExp;
		this.nextExp = nextExp;
		this.nextSecondExp = nextTwoExp;
		this.expAddition = expAddition;
		this.level = level;
		this.win = win;
	}

	public long previousCoin;
	public long coin;
	public long currentExp;
	public long nextExp;
	public long nextSecondExp;
	public long expAddition;
	public long level;
	public bool win;
}


public class PopupScript : MonoBehaviour
{
	public GameObject notification;
	public GameObject tableMoneySelection;
	public GameObject ingameChoice;
	public GameObject endGameView;

	public Text titleText;
	public Text notificationMessageText;

	public Slider moneySelectionSlider;
	public Text moneySelectionMessageText;

	public SimpleMoveAnimation moveAnimation;

	private TableSelectionScript table;
	/// <summary>
	/// True while the shown popup ends a game, which makes close run the end-of-game teardown.
	/// </summary>
	private bool endgame = false;

	public PopupEndgameView endGameViewComponents;

	public int position = 0;

	/// <summary>
	/// A stack, so the newest request is shown first: pushing A then B shows B, then A after B
	/// closes.
	/// </summary>
	private Stack<PopupInformation> notifications = new Stack<PopupInformation>();

	private static PopupScript _ins = null;

	public static PopupScript getInstance()
	{
		return _ins;
	}

	public void initializeNotification(string title, string message, bool endgame = false)
	{
		notifications.Push(new PopupNotification(title, message, endgame));
		GoogleAnalytics.getInstance().LogEvent(EventCategory.POPUP_EVENT, EventActionType.SHOW_POPUP_MESSAGE, title, 0);
	}

	public void initializeTableMoneySelection(TableSelectionScript table, long value = 0)
	{
		notifications.Push(new PopupMoneySelection(table, value));
		GoogleAnalytics.getInstance().LogEvent(EventCategory.POPUP_EVENT, EventActionType.SHOW_POPUP_TABLE_ADJUSTER, string.Empty, 0);
	}

	public void initializeIngameChoice()
	{
		notifications.Push(new PopupIngameQuit());
		GoogleAnalytics.getInstance().LogEvent(EventCategory.POPUP_EVENT, EventActionType.SHOW_QUIT_MESSAGE, string.Empty, 0);
	}

	public void initializeEndGameResult(long previousCoin, long coin, long currentExp, long nextExp, long nextTwoExp, long expAddition, long level, bool win)
	{
		notifications.Push(new PopUpEndGameInformation(previousCoin, coin, currentExp, nextExp, nextTwoExp, expAddition, level, win));
		GoogleAnalytics.getInstance().LogEvent(EventCategory.POPUP_EVENT, EventActionType.SHOW_POPUP_ENDGAME_RESULT, string.Empty, 0);
	}

	public void updateText()
	{
		// make it match multiple of 10;

		int value = ((int) (moneySelectionSlider.value / 10)) * 10;
		// Both values are rounded down to a multiple of 10. A slider value of 347.6 becomes 340,
		// and if that exceeds the coins, 255 coins caps the slider at 250.
		long _coin = (Data.SaveLoad.userData.coin / 10) * 10;

		if (value > Data.SaveLoad.userData.coin)
		{
			moneySelectionSlider.value = _coin;
		} else
		{
			moneySelectionSlider.value = value;
		}

		// The C0 format shows currency with no decimals in the current culture.
		moneySelectionMessageText.text = (((decimal) moneySelectionSlider.value).ToString("C0"));
		GoogleAnalytics.getInstance().LogEvent(EventCategory.TABLE_EVENT, EventActionType.ADJUST_MONEY, string.Empty, 0);
	}

	public void playTable()
	{
		// The bet comes from the slider after updateText has run. TABLE_SELECTION is where closing
		// the result popup will return.
		MainControlScript.getInstance().playGame(table.info, (long) moneySelectionSlider.value, Control.Screens.TABLE_SELECTION);
		table.SetLastBet((long) moneySelectionSlider.value);
		GoogleAnalytics.getInstance().LogEvent(EventCategory.TABLE_EVENT, EventActionType.PLAY_TABLE, string.Empty, 0);
		close();
	}

	public void show()
	{
		show(null);
	}

	public void show(System.EventArgs args = null)
	{
		// If a popup is already visible, the request stays queued and is shown when the current
		// popup closes.
		if (position == 2)
			return;

		// While the panel is still sliding, show is retried once the movement stops.
		if (moveAnimation.isMoving())
		{
			StartCoroutine(waitAnimation());
			return;
		}
		// Only an end-game result passes arguments, so afterVisibility returns early for the other
		// types.
		System.EventArgs moveForwardArgs = null;
		// On an empty queue nothing happens and position is left unchanged.
		if (notifications.Count > 0)
		{
			PopupInformation popupInformation = notifications.Pop();
			switch (popupInformation.type)
			{
				case PopupType.INGAME_QUIT:
					titleText.text = "QUIT";
					notification.SetActive(false);
					tableMoneySelection.SetActive(false);
					ingameChoice.SetActive(true);
					endGameView.SetActive(false);
					endgame = false;
					break;
				case PopupType.MONEY_SELECTION:
					PopupMoneySelection moneySelectionInformation = popupInformation as PopupMoneySelection;
					notification.SetActive(false);
					tableMoneySelection.SetActive(true);
					ingameChoice.SetActive(false);
					endGameView.SetActive(false);

					table = moneySelectionInformation.table;

					moneySelectionSlider.minValue = table.info.minCoin;
					moneySelectionSlider.maxValue = table.info.maxCoin;
					moneySelectionSlider.value = (moneySelectionInformation.value == 0 ? table.info.minCoin : moneySelectionInformation.value);

					endgame = false;

					titleText.text = "BET";

					// updateText rounds and caps the starting value before it is displayed.
					updateText();
					break;
				case PopupType.NOTIFICATION:
					PopupNotification notificationInformation = popupInformation as PopupNotification;
					notification.SetActive(true);
					tableMoneySelection.SetActive(false);
					ingameChoice.SetActive(false);
					endGameView.SetActive(false);

					titleText.text = notificationInformation.title;
					notificationMessageText.text = notificationInformation.message;

					endgame = notificationInformation.endgame;
					break;
				case PopupType.ENDGAME_RESULT:
					PopUpEndGameInformation endGameInformation = popupInformation as PopUpEndGameInformation;

					notification.SetActive(false);
					tableMoneySelection.SetActive(false);
					ingameChoice.SetActive(false);
					endGameView.SetActive(true);

					titleText.text = endGameInformation.win ? "VICTORY" : "LOSS";
					endGameViewComponents.avatar.setAvatar(-1);

					endGameViewComponents.experienceBar.setExperience(endGameInformation.currentExp, endGameInformation.nextExp, endGameInformation.level);
					endGameViewComponents.goldIncreaseText.text = "+ " + Utility.FormatForCoin(endGameInformation.coin);
					endGameViewComponents.goldText.text = Utility.FormatForCoin(endGameInformation.previousCoin);
					endGameViewComponents.experienceText.text = "+ " + endGameInformation.expAddition.ToString() + " exp";

					moveForwardArgs = new ForwardArgs(endGameInformation);

					endgame = true;
					break;
			}
			// From position 1 the panel is still active, so only the slide repeats. From 0 it is
			// activated and faded in first.
			if (position == 1)
			{
				moveAnimation.forward(afterVisibility, moveForwardArgs);
			} else
			{
				gameObject.SetActive(true);
				GetComponent<SimpleAlphaAnimation>().StartAnimation();
				moveAnimation.forward(afterVisibility, moveForwardArgs);
			}

			position = 2;
		}
	}

	private IEnumerator waitAnimation()
	{
		yield return new WaitWhile(moveAnimation.isMoving);
		show();
	}

	public bool checkVisible()
	{
		return position == 2;
	}

	public void close()
	{
		if (!checkVisible())
			return;

		// End-game teardown stops the result animations and refreshes the user bar. It returns to
		// the screen the game came from, clears the game and shows an interstitial ad.
		if (endgame)
		{
			endGameViewComponents.endGameAnimation.DeactivateAnimation();
			endGameViewComponents.experienceBar.Stop();
			UserBarScript.getInstance().refreshValues();

			endGameViewComponents.goldScaleAnimation.stop();
			endGameViewComponents.goldIncreaseAnimation.Stop();
			endGameViewComponents.winnerCrownAnimation.StopAnimation();
			endGameViewComponents.winnerCrownAnimation.GetComponent<CanvasGroup>().alpha = 0f;

			MainControlScript.getInstance().changeScene(GameInformation.getInstance().comingScreen);

			GameInformation.clearGame();

			GoogleContainer.getInstance().showInterstitial();
		}
			
		table = null;
		endgame = false;

		// At position 1, a chained show skips re-activating and fading the panel.
		position = 1;

		// A queued request slides in after this one slides out. Otherwise the panel slides and
		// fades out, and hide resets it.
		if (notifications.Count > 0)
		{
			moveAnimation.backward(show);
		} else
		{
			moveAnimation.backward(hide);

			// fade move
			GetComponent<SimpleAlphaAnimation>().StartAnimationBackward();
		}

		SoundControlScript.getInstance().playSound(SoundsName.CLICK);
	}

	/// <summary>
	/// Called at the end of the backward slide; it resets position to 0 so the next show
	/// re-activates and fades in the panel.
	/// </summary>
	public void hide(System.EventArgs args = null)
	{
		GetComponent<SimpleAlphaAnimation>().StopAnimation();
		moveAnimation.stop();
		gameObject.SetActive(false);
		position = 0;
	}

	/// <summary>
	/// Returns to the screen the game came from and finishes the board before clearing the game.
	/// endgame is false for this popup, so close only slides the panel out.
	/// </summary>
	public void quitGame()
	{
		MainControlScript.getInstance().changeScene(GameInformation.getInstance().comingScreen);
		BoardControlScript.getInstance().finishGame(false, true);
		GameInformation.clearGame();
		close();
	}

	/// <summary>
	/// Runs when the slide-in ends; only end-game results carry ForwardArgs.
	/// </summary>
	public void afterVisibility(System.EventArgs arguments = null)
	{
		if (arguments == null)
			return;

		ForwardArgs forwardArguments = arguments as ForwardArgs;
		PopupType type = forwardArguments.info.type;

		switch (type)
		{
			case PopupType.ENDGAME_RESULT:
				PopUpEndGameInformation info = forwardArguments.info as PopUpEndGameInformation;

				endGameViewComponents.experienceBar.addExperience(info.currentExp, info.nextExp, info.nextSecondExp, info.expAddition, info.level);
				endGameViewComponents.endGameAnimation.ActivateAnimation(info.win);
				endGameViewComponents.goldText.text = Utility.FormatForCoin(info.previousCoin) + "+" + Utility.FormatForCoin(info.coin);

				// The third callback tuple passes IncreaseMoney the same arguments, while the
				// first two carry no callback.
				endGameViewComponents.goldScaleAnimation.startCycle(false, 3, Tuple.Create<DelayedFunctionDelegate, System.EventArgs>(null, null), Tuple.Create<DelayedFunctionDelegate, System.EventArgs>(null, null), Tuple.Create<DelayedFunctionDelegate, System.EventArgs>(IncreaseMoney, forwardArguments));

				if (info.win)
				{
					endGameViewComponents.winnerCrownAnimation.StartAnimation();
				} else
				{
					endGameViewComponents.winnerCrownAnimation.GetComponent<CanvasGroup>().alpha = 0f;
				}

				endGameViewComponents.crownControl.Show(info.win);

				break;
		}
	}

	private void IncreaseMoney(System.EventArgs arguments = null)
	{
		ForwardArgs forwardArguments = arguments as ForwardArgs;
		// Counts gold up from previousCoin to previousCoin plus coin, so 800 and 200 run from 800
		// to 1000. The user bar counts from previousCoin to the saved coin total.
		endGameViewComponents.goldIncreaseAnimation.StartAnimation((forwardArguments.info as PopUpEndGameInformation).previousCoin, (forwardArguments.info as PopUpEndGameInformation).previousCoin + (forwardArguments.info as PopUpEndGameInformation).coin);
		UserBarScript.getInstance().refreshCoin((forwardArguments.info as PopUpEndGameInformation).previousCoin);
	}

	public void Awake()
	{
		_ins = this;
	}

	// Use this for initialization
	void Start()
	{
		// The panel starts hidden. With under 10 coins, the player gets a notification and 1000
		// coins, and show re-activates the panel because position is still 0.
		gameObject.SetActive(false);

		if (Data.SaveLoad.userData.coin < 10)
		{
			PopupScript.getInstance()
				.initializeNotification("GIFT", "We have added 1000 coin to you, so you can continue playing.");
			PopupScript.getInstance().show();

			Data.SaveLoad.userData.coin += 1000;
			Data.SaveLoad.Save();
			UserBarScript.getInstance().refreshValues();
		}
	}
}
