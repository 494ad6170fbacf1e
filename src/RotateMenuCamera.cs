/*
 * Turns the object about the up axis at one degree per second for 10 seconds, then back for 10,
 * then restarts.
 */
using UnityEngine;

public class RotateMenuCamera : MonoBehaviour {

    public float MinSec;
    

	void Update ()
    {
        MinSec += Time.deltaTime;
        if (MinSec >= 10)
        {
            transform.Rotate(Vector3.down, Time.deltaTime);
            
        } else
        {
            
            transform.Rotate(Vector3.up, Time.deltaTime);
        }

        if (MinSec >= 20)
            MinSec = 0;
	}
}
