// Stand-in for UnityEngine.Object, the base of the engine's objects: Unity can't run here.
namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		internal GameObject owner { get { return this as GameObject ?? ((Component)this).gameObject; } }

		// Clones the whole GameObject; given a component, returns the clone's matching one.
		public static Object Instantiate(Object original)
		{
			GameObject go = original.owner;
			GameObject clone = go.Clone();
			if(original is Component)
				return clone.components[go.components.IndexOf((Component)original)];
			return clone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Instantiate(original);
			clone.owner.transform.position = position;
			clone.owner.transform.rotation = rotation;
			return clone;
		}

		public static void DestroyObject(Object obj)
		{
			Transform t = obj.owner.transform;
			foreach(GameObject go in Engine.Tree(t.gameObject))
				go.SendMessage("OnDestroy");
			t.Detach();
		}
	}
}
