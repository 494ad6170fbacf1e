/*
 * Detects that the player has fallen. A once-per-second check against ResetY, and any collision
 * with an object tagged zemin, both raise PlayerResetEvent and Olay.OyuncuDustu. The start pose is
 * recorded in Start and restored by ResetPlayerPositionRotation, which also clears velocities.
 */
using System;
using UnityEngine;

public class PlayerDownControl : MonoBehaviour {
    public event EventHandler PlayerResetEvent;

    public Vector3 StartPos { get; set; }
    public Quaternion StartRot { get; set; }

    public float ResetY = -5f;

    // Use this for initialization
    void Start () {
        StartPos = this.gameObject.transform.position;
        StartRot = this.gameObject.transform.rotation;
        // Because the check runs every second, the body can drop well below ResetY before it
        // fires. The check repeats each second while the body is still below.
        InvokeRepeating("resetControl", 0f, 1f);

    }

    void resetControl()
    {
        if (this.gameObject.transform.position.y < ResetY)
        {
            if (PlayerResetEvent != null)
            {
                PlayerResetEvent(this, EventArgs.Empty);                
            }
            Olaylar.Bildir(Olay.OyuncuDustu,this,null);
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag("zemin"))
        {
            if (PlayerResetEvent != null)
            {
                PlayerResetEvent(this, EventArgs.Empty);
            }
            Olaylar.Bildir(Olay.OyuncuDustu, this, null);
        }
    }

    public void ResetPlayerPositionRotation()
    {
        this.gameObject.transform.position = StartPos;
        this.gameObject.transform.rotation = StartRot;

        HizSifirla();
    }

    public void HizSifirla()
    {
        Rigidbody rb = GetComponent<Rigidbody>();
        rb.velocity = Vector3.zero;
        rb.angularVelocity = Vector3.zero;
    }
}
