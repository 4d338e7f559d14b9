/*
 * Turns both wheel objects one degree a frame about their z axis, forward or back by the sign of
 * the body's z velocity, and logs that velocity each frame.
 */
using UnityEngine;

public class rotate : MonoBehaviour {


	public GameObject[] wheels;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log(gameObject.GetComponent<Rigidbody>().velocity.z);
		if (gameObject.GetComponent<Rigidbody>().velocity.z > 0){
			wheels[0].transform.Rotate(Vector3.forward);
			wheels[1].transform.Rotate(Vector3.forward);
		}else if (gameObject.GetComponent<Rigidbody>().velocity.z < 0){
			wheels[0].transform.Rotate(Vector3.back);
			wheels[1].transform.Rotate(Vector3.back);
        }
	}
}
