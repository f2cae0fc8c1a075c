/*
 * Draws the main menu each frame: a full-screen box showing the "load" message, level buttons that
 * turn green when their win flag is set, a Level 1 button that loads the scene and records
 * "level_id" for Cab_guard's win marking, and an exit button.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GUIStyle mainmenu_bg_box;
    public GUIStyle level1_lebel;
    public GUIStyle level2_lebel;
    public GUIStyle level3_lebel;
    public GUIStyle exit;
    public AudioClip menu_click;

    void Start()
    {
        PlayerPrefs.SetString("load", "");
    }

    void OnGUI()
    {
        // Resetting the flag here stops MainMenu_controller from sending a freshly loaded level
        // straight back to the menu after a goal or crash.
        PlayerPrefs.SetInt("MainMenu", 0);

        // A missing "color_set" key reads as 0, so the win flags are cleared only on the first
        // run.
        if (PlayerPrefs.GetInt("color_set") == 0)
        {
            PlayerPrefs.SetInt("level1_win_color", 0);
            PlayerPrefs.SetInt("level2_win_color", 0);
            PlayerPrefs.SetInt("color_set", 1);
        }
        PlayerPrefs.Save();

        float WS = Screen.width;
        float HS = Screen.height;

        // Buttons are a quarter of the width and a tenth of the height, 12.5% in from the left; at
        // 480 pixels high they sit at y 50, 148, 246 and 344.
        float BSX = WS / 100 * 25;
        float BSY = HS / 100 * 10;

        if (Screen.width > 1000)
        {
            mainmenu_bg_box.fontSize = 25;
        }

        GUI.Box(new Rect(0, 0, Screen.width, Screen.height), PlayerPrefs.GetString("load"), mainmenu_bg_box);

        if (PlayerPrefs.GetInt("level1_win_color") == 1)
        {
            level1_lebel.normal.textColor = Color.green;
        }
        if (PlayerPrefs.GetInt("level2_win_color") == 1)
        {
            level2_lebel.normal.textColor = Color.green;
        }

        if (PlayerPrefs.GetInt("level3_win_color") == 3)
        {
            level3_lebel.normal.textColor = Color.green;
        }

        if (GUI.Button(new Rect(BSX / 2, 50, BSX, BSY), "Level 1", level1_lebel))
        {
            Application.LoadLevel("level1");
            PlayerPrefs.SetString("level_id", "level1");
            PlayerPrefs.SetString("load", "Please wait, loading level...");
        }
        if (GUI.Button(new Rect(BSX / 2, BSY + 50 + 50, BSX, BSY), "Only PRO", level2_lebel))
        {
        }

        if (GUI.Button(new Rect(BSX / 2, BSY + BSY + 50 + 50 + 50, BSX, BSY), "Only PRO", level3_lebel))
        {
        }
        if (GUI.Button(new Rect(BSX / 2, BSY + BSY + BSY + 50 + 50 + 50 + 50, BSX, BSY), "soon", level3_lebel))
        {
        }

        if (GUI.Button(new Rect(WS - BSX, HS - BSY, BSX, BSY), "Exit Game", exit))
        {
            PlayerPrefs.SetString("load", " ");
            Application.Quit();
        }
    }
}
