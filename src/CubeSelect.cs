/*
 * Colours an object named "Cube" red when EasyTouch reports a simple tap on it. The previously
 * selected cube is first restored to a fixed blue.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class CubeSelect : MonoBehaviour {


	GameObject cube;
	
	void OnEnable(){
		// Unsubscribing in both OnDisable and OnDestroy is harmless, because removing an absent
		// delegate does nothing.
		EasyTouch.On_SimpleTap += On_SimpleTap;
	}
	
	void OnDisable(){
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}
	
	void OnDestroy(){
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}
	
	// Use this for initialization
	void Start () {
		cube	= null;
	}
	

	void On_SimpleTap(Gesture gesture){
		// The name must match exactly. Taps on nothing or on other objects leave the current
		// selection unchanged.
		if (gesture.pickedObject != null && gesture.pickedObject.name == "Cube" ){
			ResteColor();
			cube	= gesture.pickedObject;
			cube.GetComponent<Renderer>().material.color	= Color.red;

		}
	}
	
	void ResteColor(){
		if (cube != null){
			// The blue is RGB (60, 143, 201) scaled into the 0–1 range.
			cube.GetComponent<Renderer>().material.color	= new Color(60f/255f,143f/255f,201f/255f);
		}
	}
	

}
