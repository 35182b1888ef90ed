/*
 * Component whose Start and Update hooks contain no code.
 */
using UnityEngine;

public class RanchviewController2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
