// Stand-in for the tween library: after the delay, moves the object's localPosition to the target linearly over the time.
using UnityEngine;

public class sTween : MonoBehaviour
{
	private float time;
	private float delay;
	private float elapsed;
	private Vector3 from;
	private Vector3 to;

	public static void moveTo(GameObject target, float time, float delay, Vector3 localPosition)
	{
		var tween = target.AddComponent<sTween>();
		tween.time = time;
		tween.delay = delay;
		tween.to = localPosition;
	}

	void Update()
	{
		if (elapsed <= delay)
		{
			from = transform.localPosition;
		}
		elapsed += Time.deltaTime;
		if (elapsed < delay)
		{
			return;
		}
		var t = time > 0 ? System.Math.Min(1f, (elapsed - delay) / time) : 1f;
		transform.localPosition = from + (to - from) * t;
		if (t >= 1)
		{
			Destroy(this);
		}
	}
}
