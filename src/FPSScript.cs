/*
 * Draws a smoothed frame time and frame rate as white top-left text on every GUI pass.
 */
using UnityEngine;

public class FPSScript : MonoBehaviour
{
    float deltaTime = 0.0f;
    Rect rect;

    // Use this for initialization
    void Start()
    {
        rect = new Rect(0, 0, Screen.width, Screen.height * 2 / 100);
    }

    // Update is called once per frame
    void Update()
    {
        // Exponential average: each frame moves it 10% toward the latest frame time, so a steady
        // 0.02 s shows as 20.0 ms (50 fps).
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        GUIStyle style = new GUIStyle();
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = Screen.height * 4 / 100;
        style.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);
    }
}
