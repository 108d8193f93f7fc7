// Stand-in for the Unity engine (UnityEngine): the built-in components and assets that the game's
// scripts use. Nothing is drawn, simulated or heard: a sound or an animation played is one line
// on standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class AudioClip : Object { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class Canvas : Behaviour { }

	public class Collider : Component { }

	// No physics runs: a body holds its mass and takes forces without moving.
	public class Rigidbody : Component
	{
		public float mass = 1;
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public class Animation : Behaviour
	{
		public void Play(string animation) { Console.WriteLine(gameObject.name + " plays " + animation); }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> parameters = new Dictionary<string, int>();
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out int v) ? v : 0; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { Console.WriteLine("sound: play " + clip?.name); }
		public void Stop() { Console.WriteLine("sound: stop " + clip?.name); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound: play " + clip?.name); }
	}

	public class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
