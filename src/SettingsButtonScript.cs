/*
 * Hooks the attached Button so that a click logs the object's name to analytics, opens the
 * settings screen and plays a click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The listener is added in Start, so the GameObject needs a Button component.
		Button btn = this.GetComponent<Button>();
		btn.onClick.AddListener(go);
	}

	// Update is called once per frame
	void Update () {	
	}
	void go(){
		GoogleAnalytics.getInstance().LogEvent(EventCategory.BUTTON_EVENT, EventActionType.CLICK, "Object name : "+this.gameObject.name, 0);
		MainControlScript.getInstance().changeScene(Control.Screens.SETTINGS);
		SoundControlScript.getInstance().playSound (SoundsName.CLICK);
	}
}
