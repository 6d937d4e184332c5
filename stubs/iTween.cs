// Stand-in for the iTween library: a small working replacement with the calls the game makes.
// A tween is a component on its target that eases localScale over scaled time.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;

	/// <summary>Takes "scale" and "time"; the ease is easeInOutExpo, the only one the game uses.</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.localScale;
		tween.to = (Vector3)args["scale"];
		tween.time = Convert.ToSingle(args["time"]);
	}

	/// <summary>Stops every tween on the object.</summary>
	public static void Stop(GameObject target)
	{
		foreach(iTween tween in target.components.OfType<iTween>().ToList())
			DestroyImmediate(tween);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Math.Min(elapsed / time, 1) * 2;
		float ease = t == 0 || t == 2 ? t / 2 : t < 1 ? (float)Math.Pow(2, 10 * (t - 1)) / 2 : (2 - (float)Math.Pow(2, -10 * (t - 1))) / 2;
		transform.localScale = from + (to - from) * ease;
		if(elapsed >= time)
			DestroyImmediate(this);
	}
}
