/*
 * Turns Escape (the Android back key) into navigation: each press goes back one step, and a second
 * press within half a second quits when on the main screen.
 */
using UnityEngine;

public class KeyControlScript : MonoBehaviour
{
    bool reset;
    bool firstButtonPressed;
    float timeOfFirstButton;
    Control.Screens firstScreen;

    // Use this for initialization
    void Start()
    {
        reset = false;
        firstButtonPressed = false;
        timeOfFirstButton = 0;
    }

    /// <summary>
    /// An open popup is closed before any screen change; on the main screen with no popup the press
    /// does nothing.
    /// </summary>
    public void Back()
    {
        if (PopupScript.getInstance().checkVisible())
        {
            PopupScript.getInstance().close();
        }
        else if (MainControlScript.getInstance().currentScreen == Control.Screens.TABLE_SELECTION)
        {
            MainControlScript.getInstance().changeScene(Control.Screens.MAIN);
        }
        else if (MainControlScript.getInstance().currentScreen == Control.Screens.INGAME)
        {
            PopupScript.getInstance().initializeIngameChoice();
            PopupScript.getInstance().show();
        }
        else if (MainControlScript.getInstance().currentScreen == Control.Screens.SETTINGS)
        {
            MainControlScript.getInstance().changePreviousScreen();
        }
    }

	// Update is called once per frame
	void Update()
    {
        if (Input.anyKeyDown)
        {
            print(Input.inputString);
        }

        /* RESET INPUT IS PRESSED */
        if (Input.GetKeyDown(KeyCode.Escape) && firstButtonPressed)
        {
            if (Time.time - timeOfFirstButton < 0.5f)
            {
                // A quick second press is ignored unless the first was on the main screen, so a
                // double tap goes back only once.
                if (firstScreen == Control.Screens.MAIN)
                {
                    // Double tap on main screen quits game
                    Application.Quit();
                }
            }
            else
            {
                // Runs only on the frame that crosses 0.5 s, since the timeout check below clears
                // the flag on later frames.
                Back();
            }

            reset = true;
        }

        /* FIRST BUTTON INPUT IS PRESSED */
        else if (Input.GetKeyDown(KeyCode.Escape) && !firstButtonPressed)
        {
            firstButtonPressed = true;
            timeOfFirstButton = Time.time;
            firstScreen = MainControlScript.getInstance().currentScreen;

            Back();
        }

        // Ends the double-press window half a second after the first press.
        if (Time.time - timeOfFirstButton > 0.5f)
        {
            reset = true;
        }

        if (reset)
        {
            firstButtonPressed = false;
            reset = false;
        }
    }
}
