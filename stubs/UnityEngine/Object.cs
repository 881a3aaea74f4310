// Stand-in for the Unity engine's objects (UnityEngine): not the engine, only the members that the
// game's scripts call, each doing what the engine does for them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string _name;
		internal bool destroyed;

		public string name
		{
			get { var c = this as Component; return c != null ? c.gameObject.name : _name; }
			set { var c = this as Component; if (c != null) c.gameObject.name = value; else _name = value; }
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object x, Object y) { return IsNull(x) ? IsNull(y) : ReferenceEquals(x, y); }
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		/// <summary>
		/// Clones the object's GameObject with its components and children, points references inside
		/// that hierarchy at the clones, and wakes the clones.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			var clone = (original as GameObject ?? ((Component)(Object)original).gameObject).CloneTree(map);
			foreach (var copy in map.Values.OfType<MonoBehaviour>())
			{
				RemapFields(copy, map);
			}
			clone.Wake();
			return (T)map[original];
		}

		private static void RemapFields(MonoBehaviour copy, Dictionary<Object, Object> map)
		{
			Object found;
			for (var t = copy.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var value = field.GetValue(copy);
					var array = value as Object[];
					if (value is Object && map.TryGetValue((Object)value, out found))
					{
						field.SetValue(copy, found);
					}
					else if (array != null)
					{
						array = (Object[])array.Clone();
						for (int i = 0; i < array.Length; i++)
						{
							if (!ReferenceEquals(array[i], null) && map.TryGetValue(array[i], out found)) array[i] = found;
						}
						field.SetValue(copy, array);
					}
				}
			}
		}

		/// <summary>
		/// Destruction happens at once here, and OnDestroy is never sent; Unity defers it to the
		/// end of the frame and sends OnDestroy.
		/// </summary>
		public static void Destroy(Object obj)
		{
			var go = obj as GameObject;
			var component = obj as Component;
			if (go != null)
			{
				go.DestroyTree();
			}
			else if (component != null)
			{
				component.gameObject.components.Remove(component);
			}
			obj.destroyed = true;
		}

		/// <summary>Keeps the root of the object's hierarchy through scene loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).transform.root.gameObject.keep = true;
		}

		/// <summary>Unity starts every public or [SerializeField] list and array as empty.</summary>
		internal static void InitSerializedFields(object target)
		{
			for (var t = target.GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(field.IsPublic || field.IsDefined(typeof(SerializeField))) || field.GetValue(target) != null) continue;
					if (field.FieldType.IsArray)
					{
						field.SetValue(target, Array.CreateInstance(field.FieldType.GetElementType(), 0));
					}
					else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					{
						field.SetValue(target, Activator.CreateInstance(field.FieldType));
					}
				}
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		private bool _active = true;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			Attach(new Transform());
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return _active; } }
		internal bool activeInHierarchy { get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			// Only Awake is sent, on first activation; Unity also sends OnEnable and OnDisable.
			_active = value;
			Wake();
		}

		/// <summary>Awake runs at once on an active object, else when it is first activated.</summary>
		public T AddComponent<T>() where T : Component
		{
			var component = (T)Activator.CreateInstance(typeof(T), true);
			InitSerializedFields(component);
			Attach(component);
			Wake();
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// A name that no script has is silently skipped here; Unity's default SendMessage logs an
		/// error when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (var c in components.OfType<MonoBehaviour>().ToArray()) Engine.Send(c, methodName, null, false);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (var c in components.OfType<MonoBehaviour>().ToArray()) Engine.Send(c, methodName, value, true);
		}

		private void Attach(Component component)
		{
			component.gameObject = this;
			if (component is Transform)
			{
				components.Remove(transform);
				transform = (Transform)component;
			}
			components.Add(component);
		}

		internal void Wake()
		{
			if (!activeInHierarchy) return;
			foreach (var c in components.OfType<MonoBehaviour>().ToArray())
			{
				if (c.awoken) continue;
				c.awoken = true;
				Engine.Send(c, "Awake", null, false);
			}
			foreach (var child in transform.children.ToArray()) child.gameObject.Wake();
		}

		internal GameObject CloneTree(Dictionary<Object, Object> map)
		{
			// The clone keeps the original's name; Unity appends (Clone).
			var copy = new GameObject(name) { _active = _active };
			map[this] = copy;
			foreach (var c in components)
			{
				// MemberwiseClone copies every field, non-serialized ones too, and shares lists
				// with the original; Unity copies only serialized fields and gives the clone its
				// own lists.
				var cloned = c is Transform ? (Component)Activator.CreateInstance(c.GetType()) : (Component)c.Copy();
				copy.Attach(cloned);
				map[c] = cloned;
			}
			foreach (var child in transform.children)
			{
				child.gameObject.CloneTree(map).transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		internal void DestroyTree()
		{
			foreach (var child in transform.children.ToArray()) child.gameObject.DestroyTree();
			transform.SetParent(null, false);
			foreach (var c in components) c.destroyed = true;
			all.Remove(this);
			destroyed = true;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			var copy = (Component)MemberwiseClone();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }
		internal Transform root { get { return parent == null ? this : parent.root; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>Positions are not modelled, so worldPositionStays changes nothing.</summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (parent != null) parent.children.Remove(this);
			parent = newParent;
			if (newParent != null) newParent.children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Returns nothing here; Unity returns a Coroutine that StopCoroutine can take.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			// No Awake is sent here; Unity calls a ScriptableObject's Awake from CreateInstance.
			var asset = (T)Activator.CreateInstance(typeof(T), true);
			InitSerializedFields(asset);
			return asset;
		}
	}
}
