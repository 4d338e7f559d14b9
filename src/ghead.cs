/*
 * Reports a loss to gGame when this trigger touches a Ground-tagged collider.
 */
using UnityEngine;

public class ghead : MonoBehaviour {
 void OnTriggerEnter(Collider coll) 
    {
        if (coll.tag == "Ground")
        {
            GameObject.Find("Camera").GetComponent<gGame>().Lose();
        }
    }
}
