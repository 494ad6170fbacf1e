/*
 * On a Player collision, lifts the body 0.05 units and adds an upward impulse of JumpForcePower.
 * It then raises its own event and Olay.CarpismaZiplamaKutusu.
 */
using System;
using UnityEngine;

public class JumpForce : MonoBehaviour
{
    public float JumpForcePower = 30;

    public event EventHandler JumpforceCollisionEvent;
    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            Debug.Log("jumpforce.");
            //create a new Vector with the speed you want to go
            col.transform.Translate(0f, 0.05f, 0f);
            col.gameObject.GetComponent<Rigidbody>().AddForce((Vector3.up * JumpForcePower), ForceMode.Impulse);
            if (JumpforceCollisionEvent != null)
                JumpforceCollisionEvent(this, EventArgs.Empty);
            Olaylar.Bildir(Olay.CarpismaZiplamaKutusu, this, null);
        }
    }
}
