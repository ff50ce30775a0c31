// Stand-ins for UnityEngine.Component, Transform and MonoBehaviour: parts of a GameObject.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component
	{
		Transform parentTran;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTran; }
			set
			{
				Detach();
				parentTran = value;
				if(value != null)
					value.children.Add(this);
				else
					Engine.roots.Add(gameObject);
			}
		}

		// Takes the object out of its parent's children, or out of the scene's roots.
		internal void Detach()
		{
			if(parentTran != null)
				parentTran.children.Remove(this);
			else
				Engine.roots.Remove(gameObject);
		}

		public Vector3 position
		{
			get { return parentTran == null ? localPosition : parentTran.position + localPosition; }
			set { localPosition = parentTran == null ? value : value - parentTran.position; }
		}

		public Transform FindChild(string name)
		{
			return children.Find(c => c.name == name);
		}
	}

	public class MonoBehaviour : Component
	{
		// Runs the method after the given seconds of scaled time.
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new KeyValuePair<float, Action>(Time.time + time, () => Engine.Call(this, methodName, null)));
		}

		// Runs the routine up to its first yield now, and the rest in later frames.
		public void StartCoroutine(IEnumerator routine)
		{
			if(routine.MoveNext())
				Engine.routines.Add(routine);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}
}
