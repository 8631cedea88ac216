// Stand-in for the Unity engine: objects, components, the transform hierarchy, Instantiate and Destroy.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Object
	{
		public virtual string name { get; set; }

		public static void Destroy(Object obj)
		{
			// Only GameObjects are marked, so destroying a component does nothing in this stub,
			// unlike Unity, which removes the component.
			if (obj is GameObject go) Engine.destroyed.Add(go);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Engine.Root(target as GameObject ?? (target as Component).gameObject).keep = true;
		}

		// Copies the object with its children and components; fields that point into the original point into the copy.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, null, map);
			foreach (var pair in map)
			{
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			// The copy is always made active here, unlike Unity, where a clone keeps the
			// original's active state.
			copy.active = true;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map)
			{
				// Awake goes to every copied script, even under inactive children, unlike Unity,
				// which wakes only active objects.
				if (pair.Value is MonoBehaviour mb) Engine.Send(mb, "Awake");
			}
			return (T)map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name);
			go.tag = source.tag;
			go.active = source.active;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var n = (Component)System.Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children.ToArray()) Clone(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (System.Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out Object m)) v = m;
					else if (v is System.Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					{
						var b = (System.Array)a.Clone();
						for (int i = 0; i < b.Length; i++)
						{
							if (b.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) b.SetValue(me, i);
						}
						v = b;
					}
					f.SetValue(to, v);
				}
			}
			if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal bool keep;
		internal bool live = true;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active != value) Engine.Event((value ? "shown: " : "hidden: ") + name);
			active = value;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				if (c is T t) return t;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			// Only the live flag is checked, not activity, unlike Unity, which holds back Awake on
			// an inactive object.
			if (live && c is MonoBehaviour mb) Engine.Send(mb, "Awake");
			return c;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.live && go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() where T : class
		{
			T own = gameObject.GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.children)
			{
				T found = child.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Local values stay as they are here, unlike Unity, whose parent setter keeps the
				// world position and rotation.
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Parent scale is ignored here, unlike Unity, whose world position includes it.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public void Rotate(Vector3 euler) { Rotate(euler.x, euler.y, euler.z); }
		public void Rotate(float x, float y, float z, Space space = Space.Self)
		{
			if (space == Space.Self) localRotation = localRotation * Quaternion.Euler(x, y, z);
			else rotation = Quaternion.Euler(x, y, z) * rotation;
		}

		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }

		// Turns the forward (z) axis towards the point, keeping world up.
		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			if (d.magnitude == 0) return;
			double yaw = System.Math.Atan2(d.x, d.z) * 180 / System.Math.PI;
			double pitch = -System.Math.Asin(d.y / d.magnitude) * 180 / System.Math.PI;
			rotation = Quaternion.Euler((float)pitch, (float)yaw, 0);
		}
	}
}
