/*
 * Draws the driving HUD. Three camera buttons at the bottom left each enable exactly one of the
 * cab, driver or map cameras. A gear column at the bottom right writes the gear to "fnb_movement",
 * which CarController reads as its throttle, and turns the chosen gear's label red and the rest
 * white.
 */
using UnityEngine;

public class CarLeftRightMove : MonoBehaviour
{
	public GUIStyle Restart;
	public GUIStyle rudder;
	public GUIStyle fnb1;
	public GUIStyle fnb2;
	public GUIStyle fnb3;
	public GUIStyle fnbN;
	public GUIStyle fnbB;
	public Camera camera_driver;
	public Camera camera_kabina;
	public Camera camera_map;
	void Start()
	{
	// Each scene starts in neutral.
	PlayerPrefs.SetFloat("fnb_movement",0);
	}
	void Update()
	{
	}
	void OnGUI()
    {
		float WS = Screen.width;
		float HS = Screen.height;
		
		// Buttons are 10% of the screen on each side, so 80 by 48 on an 800 by 480 screen; camera
		// buttons stack 5 pixels apart and gear buttons 10.
		float BSX = WS / 100 * 10;
		float BSY = HS / 100 * 10;

		if (GUI.Button(new Rect(0,Screen.height - BSY, BSX, BSY), "CAM1", fnbB))
		{
            camera_kabina.enabled = true;
		    camera_driver.enabled = false;
		    camera_map.enabled = false;
		}
        if (GUI.Button(new Rect(0, Screen.height - BSY - BSY - 5f, BSX, BSY), "CAM2", fnbB))
        {
            camera_kabina.enabled = false;
            camera_driver.enabled = true;
            camera_map.enabled = false;
        }
        if (GUI.Button(new Rect(0, Screen.height - BSY - BSY - BSY - 10f, BSX, BSY), "CAM3", fnbB))
        {
            camera_kabina.enabled = false;
            camera_driver.enabled = false;
            camera_map.enabled = true;
        }
        if (GUI.Button(new Rect(Screen.width - BSX - BSX-10f, Screen.height - BSY, BSX, BSY), "R", fnbB))
		{
			// Reverse is -1 and sits left of N with a 10 pixel gap; it and N can be chosen from
			// any gear.
			PlayerPrefs.SetFloat("fnb_movement", -1);
			// The styles are changed in place, so the colors persist across frames until another
			// gear is picked.
			fnbB.normal.textColor = Color.red;
			fnbN.normal.textColor = Color.white;
			fnb1.normal.textColor = Color.white;
			fnb2.normal.textColor = Color.white;
			fnb3.normal.textColor = Color.white;
		}
		if (GUI.Button(new Rect(Screen.width - BSX, Screen.height - BSY, BSX, BSY), "N", fnbN))
		{
			PlayerPrefs.SetFloat("fnb_movement", 0);
			fnbB.normal.textColor = Color.white;
			fnbN.normal.textColor = Color.red;
			fnb1.normal.textColor = Color.white;
			fnb2.normal.textColor = Color.white;
			fnb3.normal.textColor = Color.white;
		}
		if (GUI.Button(new Rect(Screen.width - BSX, Screen.height - BSY - BSY - 10f, BSX, BSY), "1", fnb1))
		{
			PlayerPrefs.SetFloat("fnb_movement", 0.5f);
			fnbB.normal.textColor = Color.white;
			fnbN.normal.textColor = Color.white;
			fnb1.normal.textColor = Color.red;
			fnb2.normal.textColor = Color.white;
			fnb3.normal.textColor = Color.white;
		}
		if (GUI.Button(new Rect(Screen.width - BSX, Screen.height - BSY - BSY - BSY - 20f, BSX, BSY), "2", fnb2))
		{
			// Gear 2 (1.0) can be reached only from gear 1 (0.5) or gear 3 (1.5); these values are
			// exact in floating point, so the equality tests hold.
			if (PlayerPrefs.GetFloat("fnb_movement") == 0.5f || PlayerPrefs.GetFloat("fnb_movement") == 1.5f)
			{
				PlayerPrefs.SetFloat("fnb_movement", 1);
				fnbB.normal.textColor = Color.white;
				fnbN.normal.textColor = Color.white;
				fnb1.normal.textColor = Color.white;
				fnb2.normal.textColor = Color.red;
				fnb3.normal.textColor = Color.white;
			}
		}	
		if (GUI.Button(new Rect(Screen.width - BSX, Screen.height - BSY - BSY - BSY - BSY - 30f, BSX, BSY), "3", fnb3))
		{
			// Gear 3 (1.5) needs gear 2 first, so pressing 3 from neutral or gear 1 does nothing.
			if (PlayerPrefs.GetFloat("fnb_movement") == 1)
			{
				PlayerPrefs.SetFloat("fnb_movement", 1.5f);
				fnbB.normal.textColor = Color.white;
				fnbN.normal.textColor = Color.white;
				fnb1.normal.textColor = Color.white;
				fnb2.normal.textColor = Color.white;
				fnb3.normal.textColor = Color.red;
			}
		}
    }
}
