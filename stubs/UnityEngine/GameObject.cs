// Stand-in for UnityEngine.GameObject: a named object of the current scene with its components.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes here; Unity would also call OnEnable or OnDisable.
			active = value;
		}

		public void SetActiveRecursively(bool state)
		{
			foreach(GameObject go in Engine.Tree(this))
				go.active = state;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component c in components)
				if(c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			foreach(GameObject go in Engine.All())
				if(go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		// Calls the method, public or not, on every component that has it.
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no component has is skipped silently here, while Unity's default
			// option reports an error.
			foreach(Component c in components.ToArray())
				Engine.Call(c, methodName, value);
		}

		internal GameObject Clone()
		{
			GameObject clone = new GameObject(name);
			clone.active = active;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localScale = transform.localScale;
			clone.transform.rotation = transform.rotation;
			foreach(Component c in components)
			{
				if(c is Transform)
					continue;
				Component copy = c.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			foreach(Transform child in transform.children)
				child.gameObject.Clone().transform.parent = clone.transform;
			return clone;
		}
	}
}
