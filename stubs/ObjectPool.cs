// Stand-in for the object pool: a recycled object is put away (inactive) until it is enabled again.
using UnityEngine;

public static class ObjectPool {
	public static void Recycle(this GameObject obj) { obj.SetActive(false); }
}
