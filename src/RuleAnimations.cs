/*
 * Plays a cab animation for the steer angle that CarController stores in "col_steerAngle": right
 * above 1, left below -1, forward in between. Each flag lets its clip start once on entering its
 * range, and playing one clip re-arms the other two.
 */
using UnityEngine;

public class RuleAnimations : MonoBehaviour
{
	public AnimationClip to_right_from_forward_20;
	public AnimationClip to_left_from_forward_40;
	public AnimationClip forward_state;
	private bool P_to_right_from_forward_20 = true;
	private bool P_to_left_from_forward_40 = true;
	private bool P_forward_state = true;

	void Start()
	{
		animation.Play(forward_state.name);
	}

	void Update()
	{
		if (P_to_right_from_forward_20 && PlayerPrefs.GetFloat("col_steerAngle") > 1)
		{
			animation.Play(to_right_from_forward_20.name);
			P_to_right_from_forward_20 = false;
			P_to_left_from_forward_40 = true;
			P_forward_state = true;
		}
		if (P_to_left_from_forward_40 && PlayerPrefs.GetFloat("col_steerAngle") < -1)
		{
			animation.Play(to_left_from_forward_40.name);
			P_to_right_from_forward_20 = true;
			P_to_left_from_forward_40 = false;
			P_forward_state = true;
		}
        // At exactly 1 or -1 no branch fires, and the current clip keeps playing.
        if (P_forward_state && PlayerPrefs.GetFloat("col_steerAngle") < 1 && PlayerPrefs.GetFloat("col_steerAngle") > -1)
		{
			animation.Play(forward_state.name);
			P_to_right_from_forward_20 = true;
			P_to_left_from_forward_40 = true;
			P_forward_state = false;
		}
    }
}
