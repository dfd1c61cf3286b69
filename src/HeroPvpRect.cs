using UnityEngine;

/// <summary>
/// Behaviour for the hero PvP panel; it has no logic yet.
/// </summary>
public class HeroPvpRect : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
