// Stand-in for Unity's player, the host's side of the engine stand-in: the host registers the levels
// and assets, presses keys and runs frames; levels load at the end of a frame, in the order asked.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Player
	{
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static readonly List<string> guiLabels = new List<string>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Tuple<string, bool>> loads = new List<Tuple<string, bool>>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static List<GameObject> building;

		public static IEnumerable<GameObject> objects
		{
			get { return scene.ToList(); }
		}

		// Destroys every object and forgets the levels, assets, keys and loads.
		public static void Reset()
		{
			while (scene.Count > 0)
				Object.Destroy(scene[0]);
			levels.Clear();
			assets.Clear();
			loads.Clear();
			keys.Clear();
			guiLabels.Clear();
		}

		// An asset lies outside the levels: Resources.Load finds it, and no level change destroys it.
		public static void Asset(string path, GameObject asset)
		{
			assets[path] = asset;
			foreach (Transform t in asset.GetComponentsInChildren<Transform>(true))
				scene.Remove(t.gameObject);
		}

		public static void Press(KeyCode key)
		{
			keys.Add(key);
		}

		// The host's input comes after Start and before Update, as NGUI's camera takes it in its Update.
		public static void Frame(float deltaTime, Action input = null)
		{
			Time.deltaTime = Time.smoothDeltaTime = deltaTime;
			foreach (MonoBehaviour behaviour in Running())
			{
				if (!behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Object.Send(behaviour, "Start", null);
				}
			}
			if (input != null)
				input();
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
			{
				if (message == "OnGUI")
					guiLabels.Clear();
				foreach (MonoBehaviour behaviour in Running())
					if (Runs(behaviour))
						Object.Send(behaviour, message, null);
			}
			keys.Clear();
			while (loads.Count > 0)
			{
				Tuple<string, bool> load = loads[0];
				loads.RemoveAt(0);
				Load(load.Item1, load.Item2);
			}
		}

		static void Load(string level, bool additive)
		{
			Console.WriteLine("level " + level);
			if (!additive)
			{
				Application.loadedLevelName = level;
				foreach (GameObject go in scene.ToList())
					if (go.transform.parent is null && !go.kept)
						Object.Destroy(go);
			}
			building = new List<GameObject>();
			levels[level]();
			List<GameObject> built = building;
			building = null;
			foreach (GameObject go in built)
				Enable(go);
		}

		static List<MonoBehaviour> Running()
		{
			return scene.SelectMany(go => go.components).OfType<MonoBehaviour>().Where(Runs).ToList();
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour && behaviour.awoken && behaviour.enabled && behaviour.gameObject.isActive;
		}

		// Awake (the first time) and OnEnable for the behaviours of an active object.
		internal static void Enable(GameObject go)
		{
			foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
				if (go.isActive && behaviour)
					Enable(behaviour);
		}

		internal static void Enable(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Object.Send(behaviour, "Awake", null);
			}
			Object.Send(behaviour, "OnEnable", null);
		}
	}
}
