/*
 * Adds the assigned second or third camera to EasyTouch's camera list when given true, passing
 * false as the second argument, and removes it when given false.
 */
using UnityEngine;

public class MultiCameraUI : MonoBehaviour {

	public Camera cam2;
	public Camera cam3;
	
	public void AddCamera2( bool value){
		AddCamera( cam2, value);
	}
	
	public void AddCamera3( bool value){
		AddCamera( cam3, value);
	}
	
	public void AddCamera( Camera cam, bool value){
		if (value){
			HedgehogTeam.EasyTouch.EasyTouch.AddCamera( cam, false);
		}
		else{
			HedgehogTeam.EasyTouch.EasyTouch.RemoveCamera( cam);
		}
	}
}
