/*
 * Logs a message when this object's collider is clicked.
 */
using UnityEngine;

public class PickMe : MonoBehaviour
{
	void Start ()
	{
		
	}
	
	void OnMouseDown()
	{
		Debug.Log ("Mouse Down");
	}
	
	void Update ()
	{
		
	}
}
