/*
 * Plays a random clip from RandomAnimationNames each time onAnimationCompleteEvent is called. The
 * Gorrila component is cached in Start.
 */
using UnityEngine;

public class GorrilaAnimationSwitcher : MonoBehaviour {

	public AnimationClip[] RandomAnimationNames;
	private Gorrila gorrilaScript;
	
	void Start () {
		gorrilaScript = transform.GetComponent<Gorrila>();
	}
	
	public void onAnimationCompleteEvent(){
		
		// The integer overload of Random.Range excludes the maximum, so indices run from 0 to
		// Length-1. An empty array makes the index access below throw.
		int randomIndex = Random.Range(0 , RandomAnimationNames.Length);
		Debug.Log("OnAnimationCompleteEvent " + RandomAnimationNames[randomIndex].name);
		
		animation.Play(RandomAnimationNames[randomIndex].name);
	}
}
