/*
 * Each frame this casts a short ray downward from 0.4 units below the object and sets IsGrounded
 * when the ray hits the chosen layers.
 */
using UnityEngine;

public class Stunts : MonoBehaviour {

    public bool IsGrounded;
    public float hitdistance;
    public LayerMask layer;

    void Update() 
    {
        UpdateStats();
    }


    public void UpdateStats()
    {

        // The reach is 0.35 once grounded but 0.15 while airborne, so landing needs a closer hit
        // than staying grounded does.
        if (IsGrounded == true)
        {
            hitdistance = 0.35f;
        }
        else
        {
            hitdistance = 0.15f;
        }

        if (Physics.Raycast(transform.position - new Vector3(0f, 0.4f, 0f), -transform.up, hitdistance, layer))
        {
            IsGrounded = true;
        }
        else
        {
            IsGrounded = false;
        }
        Debug.DrawRay(transform.position - new Vector3(0f, 0.4f, 0f), -transform.up, Color.red);
    }
}
