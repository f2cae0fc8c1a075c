/*
 * Plays a random impact clip when this object enters a trigger, and on the "vpTrigger" goal or a
 * "crash" object sets the "MainMenu" flag that sends the game back to the menu, marking level1 or
 * level2 as won on the goal.
 */
using UnityEngine;
public class Cab_guard : MonoBehaviour {
	
	public AudioClip ydar_kabinu_1;
	public AudioClip ydar_kabinu_2;
	public AudioClip ydar_kabinu_3;
	public AudioClip vsplesk;
	private int sound_int;
	void Start () {
		
		}
	void OnTriggerEnter(Collider obj)
	{
		// Integer Range excludes 4, giving 0 to 3; 0 plays no clip.
		sound_int = Random.Range(0, 4);
		PlayerPrefs.SetString("load", "");
		if (sound_int == 1)
		{
					audio.PlayOneShot(ydar_kabinu_1, 0.5f);
		}
		 else if(sound_int == 2)
		{
					audio.PlayOneShot(ydar_kabinu_2, 0.5f);
		}
		 else if(sound_int == 3)
		{
					audio.PlayOneShot(ydar_kabinu_3, 0.5f);
		}
		switch (obj.gameObject.name)
        {
            case "vpTrigger":
				audio.Stop();
                PlayerPrefs.SetInt("MainMenu", 1);
				if(PlayerPrefs.GetString("level_id") == "level1")
				{
               		 	PlayerPrefs.SetInt("level1_win_color", 1) ;
				}
				else if (PlayerPrefs.GetString("level_id") == "level2")
				{
               		 	PlayerPrefs.SetInt("level2_win_color", 1) ;
				}
			break;
		case "crash":
				audio.Stop();
                PlayerPrefs.SetInt("MainMenu", 1);
            break;
        }
	}
}
