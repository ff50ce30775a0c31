// Stand-in for the Unity engine's own part: scenes, frames, time and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Scenes in build order: the index is Application.loadedLevel.
		public static List<string> sceneNames = new List<string>();
		public static List<Action> sceneBuilders = new List<Action>();
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
		internal static List<IEnumerator> routines = new List<IEnumerator>();
		internal static AsyncOperation pending;

		public static void AddScene(string name, Action build)
		{
			sceneNames.Add(name);
			sceneBuilders.Add(build);
		}

		public static void Load(int index)
		{
			Action build = sceneBuilders[index];
			foreach(GameObject go in All())
				go.SendMessage("OnDestroy");
			roots.Clear();
			invokes.Clear();
			routines.Clear();
			pending = null;
			Application.loadedLevel = index;
			build();
			List<GameObject> all = All();
			// Awake and Start go to every object here, inactive ones too; Unity calls Awake only
			// on active objects and Start only on active, enabled ones.
			foreach(GameObject go in all)
				go.SendMessage("Awake");
			foreach(GameObject go in all)
				go.SendMessage("Start");
		}

		public static void Frame(float seconds)
		{
			SendToActive("Update");
			foreach(KeyValuePair<float, Action> call in invokes.ToArray())
			{
				if(call.Key <= Time.time && invokes.Remove(call))
					call.Value();
			}
			foreach(IEnumerator routine in routines.ToArray())
			{
				AsyncOperation op = routine.Current as AsyncOperation;
				if((op == null || op.isDone) && !routine.MoveNext())
					routines.Remove(routine);
			}
			AsyncOperation load = pending;
			// Progress here rises a fixed 0.3 a frame up to 0.9, while in Unity it follows the
			// real loading.
			if(load != null && load.progress < 0.9f)
				load.progress = Math.Min(0.9f, load.progress + 0.3f);
			else if(load != null && load.allowSceneActivation)
			{
				Load(load.scene);
				load.progress = 1;
				load.isDone = true;
			}
			SendToActive("OnGUI");
			Time.time += seconds * Time.timeScale;
		}

		static void SendToActive(string methodName)
		{
			foreach(GameObject go in All())
				if(go.activeInHierarchy)
					go.SendMessage(methodName);
		}

		// Every object of the scene, parents before children.
		public static List<GameObject> All()
		{
			List<GameObject> all = new List<GameObject>();
			foreach(GameObject go in roots.ToArray())
				all.AddRange(Tree(go));
			return all;
		}

		internal static List<GameObject> Tree(GameObject go)
		{
			List<GameObject> tree = new List<GameObject> { go };
			foreach(Transform child in go.transform.children)
				tree.AddRange(Tree(child.gameObject));
			return tree;
		}

		internal static void Call(object target, string methodName, object value)
		{
			MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if(m != null)
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value });
		}
	}

	public static class Time
	{
		public static float time;
		public static float timeScale = 1;
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
		internal int scene;
	}

	public static class Application
	{
		public static int loadedLevel;

		// Like Unity, the load happens in the next frame.
		public static void LoadLevel(int index)
		{
			Engine.pending = new AsyncOperation { scene = index, progress = 0.9f };
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			Engine.pending = new AsyncOperation { scene = Engine.sceneNames.IndexOf(levelName) };
			return Engine.pending;
		}
	}
}
