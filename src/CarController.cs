/*
 * Drives a wheel-collider car each physics step from the gear value "fnb_movement" stored by the
 * on-screen gear buttons and from device tilt, playing a start or stop sound as the gear leaves or
 * enters neutral. CarMove steers the front wheels, splits motor torque between the axles and
 * publishes the steer angle as "col_steerAngle" for the cab animation.
 */
using UnityEngine;

public class CarController : MonoBehaviour
{
    public WheelCollider[] WColForward;
    public WheelCollider[] WColBack;
    public Transform COM;

    public float maxSteer = 20.0f;
    public float maxAccel = 8.0f;
    public float maxBrake = 20.0f;

    public AudioClip ptssss;
    public AudioClip ptssss_spot;

	// Use this for initialization
	void Start()
	{
	    // Requires COM to be assigned and a rigidbody on this object.
	    rigidbody.centerOfMass = COM.localPosition;
    }

    void FixedUpdate()
    {
		float accel = PlayerPrefs.GetFloat("fnb_movement");
		float steer = Input.acceleration.x;	
		
		// A "track_kill" value of 1 forces neutral and straight wheels, which also brakes the rear
		// wheels in CarMove.
		if(PlayerPrefs.GetInt("track_kill") ==1)
		{
			accel = 0;
			steer = 0;
		}
        
		if(audio.isPlaying == false && accel != 0)
			{
				audio.PlayOneShot(ptssss, 3.0f);
				audio.Play();
			}
		if(audio.isPlaying == true)
		{
			if(accel == 0)
			{
			
			audio.Stop();			
				if(audio.isPlaying == false)
				{
					audio.PlayOneShot(ptssss_spot, 3.0f);
				}
			}
		}
		
        CarMove(accel, steer);
    }

    void CarMove(float accel, float steer)
    {
        foreach (WheelCollider wc in WColForward)
        {
            wc.steerAngle = steer * maxSteer;
		    		// Each front wheel overwrites this value, so the last wheel in the array is
		    		// what gets stored; a tilt x of 0.5 gives 10 degrees.
		    		PlayerPrefs.SetFloat("col_steerAngle",wc.steerAngle);
          
		}

        // Zero accel (neutral) brakes only the rear wheels and takes the motor torque off all wheels.
        if (accel == 0)
        {
            foreach (WheelCollider wc in WColBack)
            {
                wc.brakeTorque = maxBrake;
                wc.motorTorque = 0;
            }
            foreach (WheelCollider wc in WColForward)
            {
                wc.motorTorque = 0;
            }
        }
        else
        {
            foreach (WheelCollider wc in WColBack)
            {
                wc.brakeTorque = 0;
                wc.motorTorque = accel * maxAccel;
            }

            foreach (WheelCollider wc in WColForward)
            {
                wc.brakeTorque = 0;
                // The front wheels get 20% of maxAccel, which is 1.6 with the defaults, whatever the
                // gear, in the gear's direction.
                wc.motorTorque = accel < 0 ? -0.2f * maxAccel : 0.2f * maxAccel;

            }
        }
    }
}
