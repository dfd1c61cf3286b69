using UFramework;
using UnityEngine;

/// <summary>
/// Behaviour for the hero PvE panel; it has no logic yet.
/// </summary>
public class HeroPveRect : MonoBehaviour
{



	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
