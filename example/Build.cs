// Helpers for the scene builders: objects, placeholder sprites and clips, colliders and prefabs.
using UnityEngine;

public static class Build
{
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	// An object with a placeholder sprite named for what it stands for.
	public static GameObject Sprite(string name, GameObject parent = null, float x = 0, float y = 0, string sprite = null)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite ?? name);
		return go;
	}

	// A tappable sprite with a box collider.
	public static GameObject Button(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = Sprite(name, parent, x, y);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component, new()
	{
		return go.AddComponent<T>();
	}

	public static AudioSource Audio(GameObject go, string clip = null, float length = 1f)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		if (clip != null) source.clip = Clip(clip, length);
		return source;
	}

	public static AudioClip Clip(string name, float length = 1f)
	{
		return new AudioClip(name, length);
	}

	public static AudioClip[] Clips(string name, int count, float length = 1f)
	{
		var clips = new AudioClip[count];
		for (int i = 0; i < count; i++) clips[i] = Clip(name + i, length);
		return clips;
	}

	// Digit sprites named "0".."9".
	public static Sprite[] Digits()
	{
		var digits = new Sprite[10];
		for (int i = 0; i < 10; i++) digits[i] = new Sprite(i.ToString());
		return digits;
	}

	// Digit places named after the counter, each an empty sprite slot.
	public static GameObject[] Places(GameObject counter, int count)
	{
		var places = new GameObject[count];
		for (int i = 0; i < count; i++) {
			places[i] = Obj(counter.name + "_" + i, counter, 0.3f * i, 0);
			places[i].AddComponent<SpriteRenderer>();
		}
		return places;
	}

	public static GameObject Prefab(string name)
	{
		return Engine.Prefab(new GameObject(name));
	}

	public static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}
}
