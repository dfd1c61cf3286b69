/*
 * Loads the scene named by the string argument with SceneManager.LoadScene, which in its default
 * single mode replaces the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadExamples : MonoBehaviour {
	public void LoadExample( string level){
		SceneManager.LoadScene( level);
	}
}
