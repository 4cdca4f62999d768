// Stand-in for the Unity engine (not Unity itself): objects, components and the MonoBehaviour
// that the game's scripts are written against. It draws nothing; Host runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string _name = "";

		public virtual string name {
			get { return _name; }
			set { _name = value; }
		}

		public static implicit operator bool (Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static void Destroy (Object obj)
		{
			Host.destroyQueue.Add (obj);
		}

		// A prefab is built anew by the builder that the host registered for it.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = ((GameObject)original).prefab ();
			go.transform.position = position;
			return go;
		}
	}

	public class ScriptableObject : Object
	{
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal readonly Func<GameObject> prefab;
		internal bool activeSelf = true;
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		internal GameObject (string name, Func<GameObject> prefab)
		{
			this.name = name;
			this.prefab = prefab;
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find (string name)
		{
			return Host.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// Only the flag changes; Unity also calls OnEnable or OnDisable on the object's scripts.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) {
				Host.behaviours.Add (b);
				Host.Call (b, "Awake");
			}
			return c;
		}

		public void SendMessage (string methodName)
		{
			SendMessage (methodName, null);
		}

		/// <summary>
		/// A message that no script handles is dropped silently; Unity by default logs an error
		/// when there is no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour) {
					Host.Call (c, methodName, value);
				}
			}
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			T[] all = GetComponentsInChildren<T> ();
			return all.Length > 0 ? all [0] : null;
		}

		/// <summary>
		/// Inactive children are included; Unity's form without arguments leaves out components on
		/// inactive objects.
		/// </summary>
		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T> ();
			AddComponentsInChildren (found);
			return found.ToArray ();
		}

		private void AddComponentsInChildren<T> (List<T> found) where T : Component
		{
			foreach (Component c in components) {
				if (c is T) {
					found.Add ((T)c);
				}
			}
			foreach (Transform child in transform.children) {
				child.gameObject.AddComponentsInChildren (found);
			}
		}

		public GUIText guiText { get { return GetComponent<GUIText> (); } }

		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }

		public GUIText guiText { get { return gameObject.guiText; } }

		public GUITexture guiTexture { get { return gameObject.guiTexture; } }

		public Renderer renderer { get { return gameObject.renderer; } }

		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			return gameObject.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			return gameObject.GetComponentsInChildren<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Host.StartCoroutine (this, routine);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		private Transform _parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		// Re-parenting keeps the world position, as in Unity.
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 world = position;
				if (_parent != null) {
					_parent.children.Remove (this);
				}
				_parent = value;
				if (_parent != null) {
					_parent.children.Add (this);
				}
				position = world;
			}
		}

		public Transform FindChild (string name)
		{
			return children.Find (c => c.name == name);
		}

		public void Translate (float x, float y, float z)
		{
			localPosition = localPosition + new Vector3 (x, y, z);
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal object wait;
		internal int waitFrame;
		internal float waitUntil;
		internal bool done;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
