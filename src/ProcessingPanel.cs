/*
 * Awake records this panel as the shared instance, and Show and Hide toggle its object.
 */
using UnityEngine;

public class ProcessingPanel : MonoBehaviour {
	public static ProcessingPanel instance;

	void Awake () {
		instance = this;
	}
	public void Show () {
		gameObject.SetActive(true);
	}
	public void Hide () {
		gameObject.SetActive(false);
	}
}
