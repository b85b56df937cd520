/*
 * Shows the saved player name in an input field and, when editing ends with non-blank text, saves
 * the new name, refreshes the user bar and logs an analytics event.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ProfileSettingsScript : MonoBehaviour
{
    public InputField usernameField;
    public AvatarScript avatarSelect;

    // Use this for initialization
    void Start()
    {
        if (Data.SaveLoad.userData.name != "Username")
        {
            // If data in username is something other than "Username", we have data that we saved before, meaning we need to load previous data.
            usernameField.text = Data.SaveLoad.userData.name;
        }

        usernameField.onEndEdit.AddListener((value) => changeName(value));
        avatarSelect.setAvatar(-1);
    }

    void changeName(String value)
    {
        String trimmedTxt = value.Trim();

        // Blank or all-whitespace input is ignored, keeping the previous name.
        if (trimmedTxt == String.Empty)
        {
            return;
        }

        // Stores the untrimmed text, so " abc " keeps its spaces; only the blank check uses the
        // trimmed copy.
        Data.SaveLoad.userData.name = value;
        Data.SaveLoad.Save();

        UserBarScript.getInstance().refreshValues();

        GoogleAnalytics.getInstance().LogEvent(EventCategory.PROFILE_EVENT, EventActionType.CHANGE_NAME, value, 0);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
