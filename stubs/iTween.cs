// A small working replacement for the iTween animation kit: the six calls that the scripts make, written
// from those calls. Each adds an iTween component that animates its object over the time and ends at the
// right value; a new tween of the same kind on an object replaces the one before.
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool scale, shake, done;
	Vector3 from, to;
	float time, elapsed;

	static void Add(GameObject target, bool scale, bool shake, Vector3 from, Vector3 to, float time)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween && ((iTween)c).scale == scale && !((iTween)c).done) ((iTween)c).Stop();
		iTween t = target.AddComponent<iTween>();
		t.scale = scale; t.shake = shake; t.from = from; t.to = to; t.time = time;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { Add(target, false, false, target.transform.position, position, time); }
	public static void MoveFrom(GameObject target, Vector3 position, float time)
	{
		Vector3 end = target.transform.position;
		target.transform.position = position;
		Add(target, false, false, position, end, time);
	}
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Add(target, true, false, target.transform.localScale, scale, time); }
	public static void ScaleFrom(GameObject target, Vector3 scale, float time)
	{
		Vector3 end = target.transform.localScale;
		target.transform.localScale = scale;
		Add(target, true, false, scale, end, time);
	}
	// Shakes by up to amount, fading, and ends where it started.
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { Add(target, false, true, target.transform.position, amount, time); }
	public static void ShakeScale(GameObject target, Vector3 amount, float time) { Add(target, true, true, target.transform.localScale, amount, time); }

	void Set(Vector3 v) { if (scale) transform.localScale = v; else transform.position = v; }

	void Stop()
	{
		done = true;
		Destroy(this);
	}

	void Update()
	{
		if (done) return;
		elapsed += Time.deltaTime;
		float f = time > 0 ? Mathf.Clamp01(elapsed / time) : 1;
		if (f >= 1) { Set(shake ? from : to); Stop(); return; }
		if (!shake) { Set(Vector3.Lerp(from, to, f)); return; }
		float k = 1 - f;
		Set(from + new Vector3(Random.Range(-1f, 1f) * to.x * k, Random.Range(-1f, 1f) * to.y * k, Random.Range(-1f, 1f) * to.z * k));
	}
}
