/*
 * On each touch start that picks no object, spawns a copy of touchGameObject at the touch
 * position, converted to world space with depth argument 5. It then passes the finger index to the
 * copy's FingerTouch component.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class MutliFingersScreenTouch : MonoBehaviour {
	
	public GameObject touchGameObject; // for illustration
	
	void OnEnable(){
		EasyTouch.On_TouchStart += On_TouchStart;
	}
	
	
	void OnDisable(){
		EasyTouch.On_TouchStart -= On_TouchStart;
	}
	
	void OnDestroy(){
		EasyTouch.On_TouchStart -= On_TouchStart;
	}

	#region EasyTouch delegate
    void On_TouchStart(Gesture gesture){
		if (gesture.pickedObject == null){
			Vector3 pos = gesture.GetTouchToWorldPoint( 5);
			GameObject go =  Instantiate( touchGameObject, pos, Quaternion.identity) as GameObject;
			// touchGameObject must carry a FingerTouch component; otherwise GetComponent returns
			// null and this call throws.
			go.GetComponent<FingerTouch>().InitTouch( gesture.fingerIndex);
		}
	}
	#endregion
}
