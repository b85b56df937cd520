/*
 * A switch on the settings screen for the music, sound or speed option, chosen by type. Start
 * draws the stored setting. A click flips that setting in the saved user data and saves it. It
 * then slides the toggle through its SimpleMoveAnimation, passing setVisibility as the callback
 * that redraws the on and off parts. Last, it has the SoundControlScript instance re-apply music
 * and sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Data;

public class SettingControlScript : MonoBehaviour, IPointerClickHandler
{
	public SettingControlType type;

	public RectTransform on_bg;
	public RectTransform off_bg;
	public RectTransform on_tg;
	public RectTransform off_tg;

	public RectTransform toggle;

	// Use this for initialization
	void Start()
	{
		setVisibility();
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		switch (type)
		{
			case SettingControlType.MUSIC:
				Data.SaveLoad.userData.settings.toggleMusic();
				Data.SaveLoad.Save();
				break;
			case SettingControlType.SOUND:
				Data.SaveLoad.userData.settings.toggleSound();
				Data.SaveLoad.Save();
				break;
			case SettingControlType.SPEED:
				Data.SaveLoad.userData.settings.toggleSpeed();
				Data.SaveLoad.Save();
				break;
		}

		// The on background still shows the value from before the click, so it picks the
		// direction: if it is visible, the option was just switched off and the toggle moves
		// forward; otherwise it moves backward.
		if (on_bg.gameObject.activeSelf)
		{
			toggle.GetComponent<SimpleMoveAnimation>().forward(setVisibility);
		} else
		{
			toggle.GetComponent<SimpleMoveAnimation>().backward(setVisibility);
		}

		// Both calls run for every type, speed included, so audio follows the settings just saved.
		SoundControlScript.getInstance().adjustMusic();
		SoundControlScript.getInstance().adjustSound();
	}

	/// <summary>
	/// The optional argument lets Start call this with nothing, and lets it be passed as the
	/// animation's callback.
	/// </summary>
	private void setVisibility(System.EventArgs args = null)
	{
		switch (type)
		{
			case SettingControlType.MUSIC:
				// Music and sound are stored as numbers with 0 for off, speed as a bool. Off shows
				// the off parts with the toggle at x 185; on shows the on parts with it at x 50.
				if (Data.SaveLoad.userData.settings.music == 0)
				{
					on_bg.gameObject.SetActive(false);
					on_tg.gameObject.SetActive(false);
					off_bg.gameObject.SetActive(true);
					off_tg.gameObject.SetActive(true);
					toggle.anchoredPosition = new Vector2(185, 2.5f);
				} else
				{
					on_bg.gameObject.SetActive(true);
					on_tg.gameObject.SetActive(true);
					off_bg.gameObject.SetActive(false);
					off_tg.gameObject.SetActive(false);
					toggle.anchoredPosition = new Vector2(50, 2.5f);
				}
				break;
			case SettingControlType.SOUND:
				if (Data.SaveLoad.userData.settings.sound == 0)
				{
					on_bg.gameObject.SetActive(false);
					on_tg.gameObject.SetActive(false);
					off_bg.gameObject.SetActive(true);
					off_tg.gameObject.SetActive(true);
					toggle.anchoredPosition = new Vector2(185, 2.5f);
				} else
				{
					on_bg.gameObject.SetActive(true);
					on_tg.gameObject.SetActive(true);
					off_bg.gameObject.SetActive(false);
					off_tg.gameObject.SetActive(false);
					toggle.anchoredPosition = new Vector2(50, 2.5f);
				}
				break;
			case SettingControlType.SPEED:
				if (!Data.SaveLoad.userData.settings.speed)
				{
					on_bg.gameObject.SetActive(false);
					on_tg.gameObject.SetActive(false);
					off_bg.gameObject.SetActive(true);
					off_tg.gameObject.SetActive(true);
					toggle.anchoredPosition = new Vector2(185, 2.5f);
				} else
				{
					on_bg.gameObject.SetActive(true);
					on_tg.gameObject.SetActive(true);
					off_bg.gameObject.SetActive(false);
					off_tg.gameObject.SetActive(false);
					toggle.anchoredPosition = new Vector2(50, 2.5f);
				}
				break;
		}
	}
}
