// Stand-in for the game engine's object model (not the engine): objects, components and
// behaviours, only as far as the scripts in src/ use them. Engine.cs runs their messages.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The required type is ignored: AddComponent in this stub adds only the asked-for
		/// component, while Unity also adds each component named by RequireComponent.
		/// </summary>
		public RequireComponent (Type requiredComponent) { }
	}

	public class Object
	{
		internal static int lastId;
		internal int id = ++lastId;
		internal bool destroyed;
		string objectName;
		public HideFlags hideFlags;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		// As in the engine, a destroyed object compares equal to null and tests false.
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			if (!a || !b)
			{
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode ()
		{
			return id;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// The original is cast to GameObject, so a component passed here throws
			// InvalidCastException, while Unity clones the component's object and returns the copy
			// of that component.
			return Engine.Clone((GameObject)original, position, rotation);
		}

		public static void Destroy (Object obj, float t = 0.0f)
		{
			if (obj)
			{
				Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			}
		}

		public static void DestroyImmediate (Object obj)
		{
			Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			Component c = target as Component;
			GameObject g = c ? c.gameObject : target as GameObject;
			g.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool asset, kept;
		internal bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) : this(name, false)
		{
		}

		internal GameObject (string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			if (!asset)
			{
				Engine.objects.Add(this);
			}
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public void SetActive (bool value)
		{
			if (active && !value)
			{
				foreach (Component c in components.ToArray())
				{
					Engine.Disable(c);
				}
			}
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			c.go = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
				{
					return (T)c;
				}
			}
			return null;
		}

		public T[] GetComponents<T> () where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T)
				{
					found.Add((T)c);
				}
			}
			return found.ToArray();
		}

		public static GameObject FindWithTag (string tag)
		{
			foreach (GameObject g in Engine.objects)
			{
				if (g.active && g.tag == tag)
				{
					return g;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } }
		public Rigidbody rigidbody { get { return go.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return go.GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return go.GetComponent<GUIText>(); } }

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		public T GetComponent<T> () where T : Component
		{
			return go.GetComponent<T>();
		}

		public T[] GetComponents<T> () where T : Component
		{
			return go.GetComponents<T>();
		}

		// Instantiate's copy: the same field values on the new object.
		internal Component CopyTo (GameObject target)
		{
			Component c = (Component)MemberwiseClone();
			c.id = ++lastId;
			c.go = target;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled && !value)
				{
					Engine.Disable(this);
				}
				isEnabled = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 place;
		public Quaternion rotation = Quaternion.identity;

		// A child keeps its offset from its parent: place is that offset while it has one.
		public Vector3 position
		{
			// Only the parent's position is added, so in this stub a parent's rotation and scale
			// don't move a child, as they do in Unity, and rotation stays a world value.
			get { return parentTransform ? parentTransform.position + place : place; }
			set { place = parentTransform ? value - parentTransform.position : value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward
		{
			get { return rotation * new Vector3(0.0f, 0.0f, 1.0f); }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				if (parentTransform)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value)
				{
					value.children.Add(this);
				}
				position = p;
			}
		}

		public void Translate (float x, float y, float z)
		{
			position = position + rotation * new Vector3(x, y, z);
		}

		public void Rotate (Vector3 eulerAngles)
		{
			rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}
	}
}
