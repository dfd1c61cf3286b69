/*
 * Plays the assigned AudioSource after WaitTime seconds, triggered on Start, on every enable, or
 * both, depending on the two flags.
 */
using UnityEngine;
using System.Collections;

namespace Assets.CustomAssets.Scripts.View.Audio
{
    public class WaitTimeToPlay : MonoBehaviour {
	    [SerializeField] protected float WaitTime;
	    [SerializeField] protected AudioSource AudioSource;

	    [SerializeField] protected bool StartPlay;
	    [SerializeField] protected bool EnablePlay;

	    protected void Start()
	    {
			if (StartPlay)
			{
				StartCoroutine(PlayAudio());

			}
	    }

	    protected void OnEnable()
	    {
		   if (EnablePlay)
		    {
				StartCoroutine(PlayAudio());

			}
	    }

	    /// <summary>
	    /// With both flags set, the first activation starts two coroutines, because OnEnable and
	    /// Start both run.
	    /// </summary>
	    private IEnumerator PlayAudio()
	    {
		    yield return new WaitForSeconds(WaitTime);
			AudioSource.Play();
	    }
    }
}
