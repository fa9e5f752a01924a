// Stand-in for the Unity engine (not the engine): the base of every engine object, with Unity's null rule.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if(aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		/// <summary>
		/// Copies the GameObject with its children and components; references inside the copied
		/// hierarchy point at the copies. The copies are awoken as scene objects.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, copies, null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;

			foreach(Object made in copies.Values)
			{
				if(made is Component && !(made is Transform))
					Remap(made, copies);
			}
			foreach(Object made in copies.Values)
			{
				if(made is MonoBehaviour)
					Engine.Awake((MonoBehaviour)made);
			}
			return copy;
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> copies, Transform parent)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.SetParent(parent, source.transform.localPosition, source.transform.localRotation);

			foreach(Component component in source.components)
			{
				if(component is Transform)
					continue;
				Component made = (Component)component.MemberwiseClone();
				if(made is MonoBehaviour)
					((MonoBehaviour)made).started = false;
				copy.components.Add(made);
				copies[component] = made;
			}
			foreach(Transform child in source.transform.children)
				Copy(child.gameObject, copies, copy.transform);
			return copy;
		}

		static void Remap(Object made, Dictionary<Object, Object> copies)
		{
			for(Type type = made.GetType(); type != typeof(Object); type = type.BaseType)
			{
				foreach(FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(made);
					Object target = value as Object;
					if(target is object && copies.ContainsKey(target))
					{
						field.SetValue(made, copies[target]);
					}
					else if(value is Object[])
					{
						Array array = (Array)((Array)value).Clone();
						for(int i = 0; i < array.Length; i++)
						{
							Object element = (Object)array.GetValue(i);
							if(element is object && copies.ContainsKey(element))
								array.SetValue(copies[element], i);
						}
						field.SetValue(made, array);
					}
				}
			}
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0.0f);
		}

		/// <summary>
		/// Takes effect at the end of the frame in which t seconds of game time have passed.
		/// </summary>
		public static void Destroy(Object obj, float t)
		{
			if(obj is object)
				Engine.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DestroyImmediate(Object obj)
		{
			if(obj == null)
				return;

			GameObject gameObject = obj as GameObject;
			if(gameObject != null)
			{
				foreach(Transform child in gameObject.transform.children.ToArray())
					DestroyImmediate(child.gameObject);
				foreach(Component component in gameObject.components)
					component.destroyed = true;
				gameObject.transform.SetParent(null, Vector3.zero, Quaternion.identity);
				Engine.objects.Remove(gameObject);
			}
			else if(obj is Component && !(obj is Transform))
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
			obj.destroyed = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach(GameObject gameObject in Engine.SceneObjects())
			{
				foreach(Component component in gameObject.components)
				{
					if(type.IsInstanceOfType(component))
						found.Add(component);
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// Keeps the object's root across Application.LoadLevel.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target is Component ? ((Component)target).gameObject : (GameObject)target;
			gameObject.transform.root.gameObject.keep = true;
		}
	}
}
