// Stand-in for the iTween tween library, written from the game's calls only. Each tween is a
// component on its target: it waits its delay, then goes from the present value to the target over
// its time (0: at once). A tween that starts ends the running tweens of the same kind on the object,
// and a destroyed target ends its tweens with it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad }

	string kind;
	Hashtable args;
	float delay, time, elapsed;
	bool running;
	Vector3 fromVector;
	float[] fromAlpha;
	SpriteRenderer[] renderers;
	float fromValue;
	GameObject target;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	public static void FadeTo(GameObject target, float alpha, float time) { FadeTo(target, Hash("alpha", alpha, "time", time)); }

	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

	/// <summary>
	/// A missing key counts as 0, so a tween given no "time" runs at once; real iTween's default
	/// time is one second.
	/// </summary>
	static float Number(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f; }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		if (target == null) throw new NullReferenceException("iTween: the target is null");
		float delay = Number(args, "delay"), time = Number(args, "time");
		bool atOnce = delay <= 0 && time <= 0;
		iTween tween = atOnce ? new iTween() : target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = delay;
		tween.time = time;
		tween.target = target;
		if (atOnce) {
			tween.Begin();
			tween.Apply(1);
		}
	}

	void Begin()
	{
		foreach (iTween other in target.GetComponents<iTween>()) {
			if (other != this && other.running && other.kind == kind) {
				other.enabled = false;
				Destroy(other);
			}
		}
		running = true;
		switch (kind) {
			case "move": fromVector = target.transform.position; break;
			case "scale": fromVector = target.transform.localScale; break;
			case "fade":
				renderers = target.GetComponentsInChildren<SpriteRenderer>(true);
				fromAlpha = Array.ConvertAll(renderers, r => r.color.a);
				break;
			case "value": fromValue = Number(args, "from"); break;
		}
	}

	void Apply(float t)
	{
		switch (kind) {
			case "move": target.transform.position = Lerp(fromVector, (Vector3)args["position"], t); break;
			case "scale": target.transform.localScale = Lerp(fromVector, (Vector3)args["scale"], t); break;
			case "fade":
				float alpha = Number(args, "alpha");
				for (int i = 0; i < renderers.Length; i++) {
					Color c = renderers[i].color;
					c.a = fromAlpha[i] + (alpha - fromAlpha[i]) * t;
					renderers[i].color = c;
				}
				break;
			case "value":
				float value = fromValue + (Number(args, "to") - fromValue) * t;
				GameObject receiver = args.ContainsKey("onupdatetarget") ? (GameObject)args["onupdatetarget"] : target;
				receiver.SendMessage((string)args["onupdate"], value);
				break;
		}
	}

	/// <summary>
	/// Every tween here moves linearly and the easetype argument is ignored; real iTween eases by
	/// the easetype given, with a non-linear default.
	/// </summary>
	static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }

	void Update()
	{
		if (!running) {
			delay -= Time.deltaTime;
			if (delay > 0) return;
			Begin();
		}
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Math.Min(1, elapsed / time);
		Apply(t);
		if (t >= 1) Destroy(this);
	}
}
