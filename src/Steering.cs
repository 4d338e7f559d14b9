/*
 * Empty MonoBehaviour; its Start and Update do nothing.
 */
using UnityEngine;

public class Steering : MonoBehaviour 
{
	void Start () 
	{
	
	}
	

	void Update () 
	{
		
	}
}
