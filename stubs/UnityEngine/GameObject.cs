// Stand-in for Unity 3's GameObject: each object has its own active flag, as in Unity 3.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public int layer;
		public string tag = "Untagged";
		public Transform transform;
		internal bool isActive = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.scene.Add(this);
			if (Player.building != null)
				Player.building.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool active { get { return isActive; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			// Unity calls Awake and OnEnable at once on an active object. This stub defers them
			// while a level is being built, so a level's behaviours wake only after all its
			// objects exist.
			if (isActive && Player.building == null && component is MonoBehaviour behaviour)
				Player.Enable(behaviour);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			IEnumerable<T> found = includeInactive || isActive ? components.OfType<T>() : new T[0];
			foreach (Transform child in transform)
				found = found.Concat(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			return found.ToArray();
		}

		// Sets the flags of the whole tree first, then calls OnEnable or OnDisable where one changed.
		public void SetActiveRecursively(bool state)
		{
			List<GameObject> changed = GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).Where(go => go.isActive != state).ToList();
			foreach (GameObject go in changed)
				go.isActive = state;
			foreach (GameObject go in changed)
			{
				if (state)
					Player.Enable(go);
				else
					foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList())
						Send(behaviour, "OnDisable", null);
			}
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToList())
				Send(c, methodName, value);
		}
	}
}
