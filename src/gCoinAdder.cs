using UnityEngine;

/// <summary>
/// Rises at 4 units per second and is destroyed after one second.
/// </summary>
public class gCoinAdder : MonoBehaviour {

    private float d;
    private float dd;
	void Update () 
    {
        dd = Time.deltaTime;
        d += dd;
        transform.position += new Vector3(0,dd*4f,0);
        if (d > 1)
        {
            GameObject.Destroy(gameObject);
        }
	}
}
