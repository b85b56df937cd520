using UnityEngine;
using UnityEngine.UI;

public class BackButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Button btn = this.GetComponent<Button>();
		btn.onClick.AddListener(back);
	}
	void back(){
		GoogleAnalytics.getInstance().LogEvent(EventCategory.BUTTON_EVENT, EventActionType.CLICK, "Object name : "+this.gameObject.name,0);
		MainControlScript.getInstance().changePreviousScreen();
		SoundControlScript.getInstance().playSound (SoundsName.CLICK);
	}
	// Update is called once per frame
	void Update () {
	}
}
