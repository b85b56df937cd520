/*
 * Handles clicks on menu buttons by their ButtonType, logging each click to analytics and playing
 * a click sound. TABLES opens table selection and PLAYNOW starts a game straight away.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Data;

public class ButtonScript : MonoBehaviour, IPointerClickHandler {
	public ButtonType type;
		
	public void OnPointerClick(PointerEventData eventData){
		GoogleAnalytics.getInstance().LogEvent(EventCategory.BUTTON_EVENT, EventActionType.CLICK, this.type.ToString(),0);
		switch(type){
			case ButtonType.TABLES:
				MainControlScript.getInstance().changeScene(Control.Screens.TABLE_SELECTION);
				break;
			case ButtonType.PLAYNOW:
				playNow();
				break;
		}
		SoundControlScript.getInstance().playSound (SoundsName.CLICK);
	}
	/// <summary>
	/// Start money is the table maximum if the player holds more than four times that maximum.
	/// Otherwise it is the midpoint of min and max if the player's coins exceed it, and the minimum
	/// if not. For example, with min 100, max 500 and 1000 coins: 1000 is not above 2000, and the
	/// midpoint 300 is below 1000, so the player starts with 300.
	/// </summary>
	public void playNow(){
		var bestTable = TableInfo.findBestTableForPlayer ();
		long startMoney;
		if (SaveLoad.userData.coin > bestTable.maxCoin * 4) {
			startMoney = bestTable.maxCoin;
		} else
			if(bestTable.minCoin + (bestTable.maxCoin - bestTable.minCoin)/2 < SaveLoad.userData.coin)
				startMoney = bestTable.minCoin + (bestTable.maxCoin - bestTable.minCoin)/2;
			else
				startMoney = bestTable.minCoin;
		MainControlScript.getInstance ().playGame (bestTable, startMoney,Control.Screens.MAIN);
	}
}
