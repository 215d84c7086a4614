// Stand-in for the iTween library: ScaleTo and MoveTo ("x") along ease-in-cubic, run frame by frame by the engine stand-in.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeInCubic }
	bool move;
	Vector3 from, to;
	float start, time;

	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}
	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, args, false, target.transform.localScale, (Vector3)args["scale"]);
	}
	public static void MoveTo(GameObject target, Hashtable args) {
		Vector3 from = target.transform.position, to = from;
		to.x = (float)args["x"];
		Launch(target, args, true, from, to);
	}
	// A new tween of a kind replaces the one that the target runs.
	static void Launch(GameObject target, Hashtable args, bool move, Vector3 from, Vector3 to) {
		foreach (var old in target.components.OfType<iTween>().Where(t => t.move == move).ToArray()) Destroy(old);
		var tween = target.AddComponent<iTween>();
		tween.move = move; tween.from = from; tween.to = to;
		tween.start = Time.time; tween.time = (float)args["time"];
	}
	void Update () {
		float p = (Time.time - start) / time;
		Vector3 v = p >= 1 ? to : from + (to - from) * (p * p * p);
		if (move) transform.position = v; else transform.localScale = v;
		if (p >= 1) Destroy(this);
	}
}
