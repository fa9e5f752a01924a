// Stand-in for the Unity engine (not the engine): a scene object that holds components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";

		internal List<Component> components = new List<Component>();
		internal bool asset;
		internal bool keep;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		/// <summary>
		/// False for prefabs (assets) and for destroyed objects.
		/// </summary>
		internal bool inScene
		{
			get { return !destroyed && !transform.root.gameObject.asset; }
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			if(component is MonoBehaviour && inScene)
				Engine.Awake((MonoBehaviour)component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component component in components)
			{
				if(component is T)
					return (T)component;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(component => component is T).ConvertAll(component => (T)component).ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			foreach(Transform child in transform.children)
			{
				if(found == null)
					found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.SceneObjects().Find(gameObject => gameObject.tag == tag);
		}

		public static GameObject Find(string name)
		{
			return Engine.SceneObjects().Find(gameObject => gameObject.name == name);
		}

		/// <summary>
		/// Calls the method of that name, private too, on each component that has one.
		/// </summary>
		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach(Component component in components.ToArray())
				Engine.Call(component, methodName, value);
		}
	}
}
