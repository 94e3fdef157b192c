// Stand-in for the Unity engine (UnityEngine): scene objects, components and the transform
// hierarchy, with only the members the game's scripts call. Not the engine; see README.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string nombre = "";
		internal bool destroyed;

		public virtual string name { get { return nombre; } set { nombre = value; } }

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		/// <summary>As in Unity, the object goes at the end of the frame once t seconds have passed.</summary>
		public static void Destroy(Object obj, float t) { if (obj != null) Runtime.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		/// <summary>The enabled components of that type on the scene's active objects.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> lista = new List<Object>();
			foreach (GameObject o in Runtime.objects)
			{
				if (!o.activeInHierarchy) continue;
				foreach (Component c in o.components)
				{
					Behaviour b = c as Behaviour;
					if (type.IsInstanceOfType(c) && !c.destroyed && (b == null || b.enabled)) lista.Add(c);
				}
			}
			return lista.ToArray();
		}


		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, since a component as original throws an
			// invalid cast, whereas Unity clones that component's object and returns the copied
			// component.
			GameObject copia = ((GameObject)original).Clonar(null);
			copia.name = original.name + "(Clone)";
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			return copia;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool enEscena)
		{
			this.name = name;
			AddComponent<Transform>();
			if (enEscena) Runtime.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only the flag changes here: no OnEnable or OnDisable is called, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c) && !c.destroyed); }

		public T GetComponentInChildren<T>() where T : class { return GetComponentInChildren(typeof(T)) as T; }

		/// <summary>Looks at this object, then depth-first at its active children.</summary>
		public Component GetComponentInChildren(Type type)
		{
			Component c = GetComponent(type);
			foreach (Transform hijo in transform.children)
			{
				if (c != null) break;
				if (hijo.gameObject.activeSelf) c = hijo.gameObject.GetComponentInChildren(type);
			}
			return c;
		}

		/// <summary>Calls the named method, whatever its access, on every component that has one.</summary>
		public void SendMessage(string methodName)
		{
			// A name that no component has is skipped silently, unlike Unity, whose default
			// RequireReceiver option logs an error.
			foreach (Component c in components.ToArray()) Runtime.Invocar(c, methodName);
		}

		/// <summary>Finds an active object of the scene by name, or null.</summary>
		public static GameObject Find(string name)
		{
			return Runtime.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		internal GameObject Clonar(Transform padre)
		{
			GameObject copia = new GameObject(name);
			copia.active = active;
			copia.tag = tag;
			copia.transform.localPosition = transform.localPosition;
			copia.transform.localScale = transform.localScale;
			copia.transform.rotation = transform.rotation;
			copia.transform.parent = padre;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component nuevo = c.Copiar();
				nuevo.gameObject = copia;
				copia.components.Add(nuevo);
			}
			foreach (Transform hijo in transform.children) hijo.gameObject.Clonar(copia.transform);
			return copia;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		internal virtual Component Copiar() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Copiar()
		{
			MonoBehaviour copia = (MonoBehaviour)base.Copiar();
			copia.started = false;
			return copia;
		}
	}

	/// <summary>Position follows the parent by translation only; rotation is the object's own.</summary>
	public class Transform : Component
	{
		Transform padre;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return padre; }
			set
			{
				if (padre != null) padre.children.Remove(this);
				// Unity keeps the world position when parent is set, but here localPosition stays
				// as it was, so the world position shifts by the new parent's position.
				padre = value;
				if (padre != null) padre.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return padre == null ? localPosition : padre.position + localPosition; }
			set { localPosition = padre == null ? value : value - padre.position; }
		}

		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }
	}
}
