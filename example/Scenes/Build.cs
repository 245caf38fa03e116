// What a scene file would hold, made in code: objects, cameras and buttons that the scene builders put together.
using System;
using UnityEngine;

public static class Build
{
	/// <summary>The HUD camera's layer; room objects stay on layer 0, which the main camera sees.</summary>
	public const int HudLayer = 5;

	public static GameObject Obj(string name, GameObject parent = null, bool active = true, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent) { go.transform.SetParent(parent.transform, false); go.layer = parent.layer; }
		if (!active) go.SetActive(false);
		return go;
	}

	public static T Comp<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active, typeof(T)).GetComponent<T>();
	}

	/// <summary>Something a player taps: a collider, and the animator that the scripts press.</summary>
	public static GameObject Button(string name, GameObject parent, bool active = true)
	{
		return Obj(name, parent, active, typeof(BoxCollider), typeof(Animator));
	}

	public static Camera Camera(string name, bool hud)
	{
		Camera cam = Comp<Camera>(name);
		cam.cullingMask = hud ? 1 << HudLayer : ~(1 << HudLayer);
		cam.depth = hud ? 1 : 0;
		cam.transform.position = new Vector3(0f, 0f, -10f);
		if (!hud) cam.gameObject.tag = "MainCamera";
		return cam;
	}

	/// <summary>A HUD root: everything under it is on the HUD camera's layer.</summary>
	public static GameObject Hud(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		go.layer = HudLayer;
		return go;
	}

	public static GameObject[] Children(GameObject parent, string prefix, int count, bool active = true)
	{
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++) all[i] = Obj(prefix + i, parent, active);
		return all;
	}
}
