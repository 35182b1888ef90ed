/*
 * On start, sends one Parse object of class TO with field f and does not wait for the save to
 * finish.
 */
using UnityEngine;
using Parse;

public class ParseTester : MonoBehaviour {

	// Use this for initialization
	void Start () {
	 	ParseObject testObject = new ParseObject("TO");
		testObject["f"] = "b";
		testObject.SaveAsync();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
