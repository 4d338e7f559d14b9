/*
 * Copies obj's y and z each frame, keeping x at zero.
 */
using UnityEngine;

public class gFollower : MonoBehaviour {

    public Transform obj;
    
	void Update () 
    {
        transform.position = new Vector3(0,obj.transform.position.y, obj.transform.position.z);
	}
}
