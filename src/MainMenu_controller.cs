using UnityEngine;

public class MainMenu_controller : MonoBehaviour
{
    public GUIStyle go_menu_link;

    void Start()
    {
    }
    void Update()
    {
        // "MainMenu" is set to 1 by Cab_guard on the goal or a crash, and the menu scene sets it
        // back to 0.
        if (Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKey(KeyCode.Menu) || PlayerPrefs.GetInt("MainMenu") == 1)
        {
            Application.LoadLevel("Menu");
        }
    }

    void OnGUI()
    {
        float WS = Screen.width;
        float HS = Screen.height;

        float BSX = WS / 100 * 20;
        float BSY = HS / 100 * 10;

        if (GUI.Button(new Rect(0, 0, BSX, BSY), "Menu", go_menu_link))
        {
            Application.LoadLevel("Menu");
            PlayerPrefs.SetString("load", "");
        }

    }

}
