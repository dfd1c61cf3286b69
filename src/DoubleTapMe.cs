/*
 * Gives this GameObject a random colour whenever an EasyTouch double tap picks it. OnEnable
 * subscribes the handler, and OnDisable and OnDestroy both remove it through UnsubscribeEvent.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class DoubleTapMe : MonoBehaviour {
	
	void OnEnable(){
		EasyTouch.On_DoubleTap += On_DoubleTap;
	}
	
	void OnDisable(){
		UnsubscribeEvent();
	}
	
	void OnDestroy()
	{
		UnsubscribeEvent();
	}
	
	void UnsubscribeEvent(){
		EasyTouch.On_DoubleTap -= On_DoubleTap;
	}
	
	void On_DoubleTap (Gesture gesture){
		// Every instance receives every double tap, so this check limits the change to the picked
		// object.
		if (gesture.pickedObject == gameObject){
		    gameObject.GetComponent<Renderer>().material.color	= new Color( Random.Range(0f,1f),Random.Range(0f,1f),Random.Range(0f,1f));
		}
	}
}
