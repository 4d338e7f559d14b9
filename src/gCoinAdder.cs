/*
 * Rises four units per second and destroys itself after just over one second.
 */
using UnityEngine;

public class gCoinAdder : MonoBehaviour {

    private float elapsed;
    private float step;
	void Update () 
    {
        step = Time.deltaTime;
        elapsed += step;
        transform.position += new Vector3(0,step*4f,0);
        if (elapsed > 1)
        {
            GameObject.Destroy(gameObject);
        }
	}
}
