// Stand-in for the Unity engine, which no registry serves: only the members the game's scripts call, plus
// EngineLoop.RunFrame, which plays the engine's frame loop. Not Unity's code; no rendering, physics or scenes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Copies a GameObject with its tag, active state and children (components are not copied), under no parent.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject copy = Copy((GameObject)(Object)original);
			copy.name = original.name + "(Clone)";
			return (T)(Object)copy;
		}

		private static GameObject Copy(GameObject original)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.activeSelf = original.activeSelf;
			foreach (Transform child in original.transform)
			{
				Copy(child.gameObject).transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		/// <summary>
		/// Takes effect at the end of the current frame, never at once.
		/// </summary>
		public static void Destroy(Object obj)
		{
			EngineLoop.toDestroy.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		private readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform>();
		}

		public RectTransform transform { get; }

		internal bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			ActiveChanged(wasActive);
		}

		/// <summary>
		/// Awake runs at once when the object is active in the hierarchy, else when it first becomes active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				EngineLoop.behaviours.Add(behaviour);
				if (activeInHierarchy)
				{
					behaviour.Wake();
				}
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Becoming active in the hierarchy runs pending Awakes; ceasing to be calls OnDisable, on this object and
		/// on its active children.
		/// </summary>
		internal void ActiveChanged(bool wasActive)
		{
			if (wasActive != activeInHierarchy)
			{
				ForActiveTree(wasActive ? (behaviour => behaviour.Call("OnDisable")) : (behaviour => behaviour.Wake()));
			}
		}

		private void ForActiveTree(System.Action<MonoBehaviour> action)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				action(behaviour);
			}
			foreach (Transform child in transform.Cast<Transform>().ToList())
			{
				if (child.gameObject.activeSelf)
				{
					child.gameObject.ForActiveTree(action);
				}
			}
		}

		internal void DestroyNow()
		{
			if (activeInHierarchy)
			{
				ForActiveTree(behaviour => behaviour.Call("OnDisable"));
			}
			transform.Detach();
			Forget();
		}

		private void Forget()
		{
			EngineLoop.behaviours.RemoveAll(behaviour => behaviour.gameObject == this);
			foreach (Transform child in transform)
			{
				child.gameObject.Forget();
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public RectTransform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		private bool awoken;

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
		}

		/// <summary>
		/// Calls the script's own method of that name, private or public, if it has one, as the engine does.
		/// </summary>
		internal void Call(string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Transform : Component, IEnumerable
	{
		private readonly List<Transform> children = new List<Transform>();
		public Vector3 position { get; set; }
		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string n)
		{
			return children.Find(child => child.gameObject.name == n);
		}

		/// <summary>
		/// The stand-in has no world space, so worldPositionStays changes nothing: position is kept as set.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			bool wasActive = gameObject.activeInHierarchy;
			Detach();
			parent = p;
			p?.children.Add(this);
			gameObject.ActiveChanged(wasActive);
		}

		internal void Detach()
		{
			parent?.children.Remove(this);
			parent = null;
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public override string ToString()
		{
			return $"({x}, {y})";
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return $"({x}, {y}, {z})";
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		/// <summary>
		/// Set by the host where a pointer would move.
		/// </summary>
		public static Vector3 mousePosition { get; set; }
	}

	/// <summary>
	/// The engine's frame loop, the part of the engine the scripts do not call.
	/// </summary>
	public static class EngineLoop
	{
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<GameObject> toDestroy = new List<GameObject>();

		/// <summary>
		/// Runs one frame: Update on every behaviour whose object is active in the hierarchy, then that frame's
		/// Destroys.
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour behaviour in behaviours.ToList())
			{
				if (behaviour.gameObject.activeInHierarchy)
				{
					behaviour.Call("Update");
				}
			}
			foreach (GameObject gameObject in toDestroy.Distinct().ToList())
			{
				gameObject.DestroyNow();
			}
			toDestroy.Clear();
		}
	}
}
