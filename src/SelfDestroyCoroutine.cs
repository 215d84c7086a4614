/*
 * On each enable, turns on emission of all child particle systems, turns it off after destroyTimer
 * seconds, then calls Recycle on the object.
 */
using UnityEngine;
using System.Collections;

public class SelfDestroyCoroutine : MonoBehaviour {
	public float destroyTimer = 1f;

	// Use this for initialization
	void Start () {
	
	}
	void OnEnable()
	{
		foreach ( ParticleSystem p in transform.GetComponentsInChildren<ParticleSystem>() ) p.enableEmission = true;
		StartCoroutine( StopEmissionCoroutine(destroyTimer) );
		// Twice the timer, so emitted particles can play out before removal.
		StartCoroutine( DestroyCoroutine(destroyTimer*2) );
	}

	IEnumerator StopEmissionCoroutine ( float timer ){
		yield return new WaitForSeconds(timer);
		foreach ( ParticleSystem p in transform.GetComponentsInChildren<ParticleSystem>() ) {
			p.enableEmission = false; 
		}
	}
	IEnumerator DestroyCoroutine ( float timer ){
		yield return new WaitForSeconds(timer);
		this.gameObject.Recycle();
	}
}
