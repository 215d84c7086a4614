/*
 * Awake stores this component as the shared instance beside a cpparam string.
 */
using UnityEngine;

public class SDKCallback : MonoBehaviour {
	public static SDKCallback instance;
	public string curCpparam;

	void Awake () {
		instance = this;
	}
}
