/*
 * Holds a flag that starts false and becomes true once EnableTouchScreen is called.
 */
using UnityEngine;

public class TouchToStartLabelController : MonoBehaviour {
	public bool isTouchEnabled = false;

	public void EnableTouchScreen () {
		isTouchEnabled = true;
	}
}
