// Stand-in for the Unity engine (UnityEngine): the object model that the scripts use. An object
// compares equal to null once it is destroyed, as Unity's objects do.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return a ? ReferenceEquals(a, b) : !b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static void Destroy(Object o)
		{
			Engine.destroys.Add(o);
		}

		/// <summary>
		/// The cast means a component argument throws InvalidCastException here, while Unity
		/// accepts a component and keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object o)
		{
			((GameObject)o).kept = true;
		}

		/// <summary>
		/// Copies a GameObject, or a component's GameObject, into the running scene and returns the
		/// copy (the copy's component for a component).
		/// </summary>
		public static Object Instantiate(Object original)
		{
			var component = original as Component;
			var source = ReferenceEquals(component, null) ? (GameObject)original : component.gameObject;
			var copy = source.Copy(null);
			copy.name += "(Clone)";
			return ReferenceEquals(component, null) ? (Object)copy : copy.components[source.components.IndexOf(component)];
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept, asset;
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();

		public GameObject(string name)
		{
			this.name = name;
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return active && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Rigidbody2D rigidbody2D
		{
			get { return GetComponent<Rigidbody2D>(); }
		}

		public void SetActive(bool value)
		{
			active = Engine.Change(this, active, value, value ? "shown" : "hidden");
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		Component Attach(Component c)
		{
			c.gameObject = this;
			c.awoken = c.started = false;
			components.Add(c);
			return c;
		}

		internal GameObject Copy(Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, active = active };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			copy.transform.parent = parent;
			foreach (var c in components.Skip(1))
			{
				copy.Attach(c.Clone());
			}
			foreach (var child in transform.children)
			{
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public GUITexture guiTexture
		{
			get { return gameObject.GetComponent<GUITexture>(); }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal Component Clone()
		{
			// MemberwiseClone leaves fields that point into the source hierarchy pointing there,
			// whereas Unity's Instantiate repoints such references to the copy.
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (!ReferenceEquals(parentTransform, null))
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (!ReferenceEquals(value, null))
				{
					value.children.Add(this);
				}
			}
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			// relativeTo is ignored, so Space.Self moves along world axes here, while Unity moves
			// along the object's own rotated axes.
			position = position + translation;
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, due = Engine.time + time });
		}
	}
}
