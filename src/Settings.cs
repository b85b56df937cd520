/*
 * Holds sound, music and speed preferences and is serializable for saving. Each toggle flips
 * between two states and logs the new one, and the speed toggle also recomputes timeScale.
 */
using UnityEngine;

[System.Serializable]
public class Settings {
	public float sound;
	public float music;
	public bool speed;
	public float timeScale;

	public Settings(){
		sound = 1f;
		music = 1f;
		speed = false;
		this.setSpeed ();
	}

	public void toggleMusic(){
		if (music == 1f)
			music = 0f;
		else
			music = 1f;
		GoogleAnalytics.getInstance ().LogEvent (EventCategory.PROFILE_EVENT, EventActionType.TOGGLE_MUSIC, music == 1f ? "on" : "off", 0);
	}

	public void toggleSound(){
		if (sound == 1f)
			sound = 0f;
		else
			sound = 1f;
		GoogleAnalytics.getInstance ().LogEvent (EventCategory.PROFILE_EVENT, EventActionType.TOGGLE_SOUND, sound == 1f ? "on" : "off", 0);
	}

	public void toggleSpeed(){
		speed = !speed;
		GoogleAnalytics.getInstance ().LogEvent (EventCategory.PROFILE_EVENT, EventActionType.TOGGLE_SPEED, speed ? "on" : "off", 0);
		this.setSpeed ();
	}

	/// <summary>
	/// Speed on gives 0.25 and off gives 0.5. The constructor calls this, so timeScale starts at
	/// 0.5.
	/// </summary>
	public void setSpeed(){
		if (speed) {
			timeScale = 0.25f;
		}
		else
			timeScale = 0.5f;
	}
}
