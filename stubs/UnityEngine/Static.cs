// Stand-in for Unity 3's static classes and enums: Screen, Application, Time, Input, GUI,
// Resources, Debug and LayerMask. What they print goes to the console.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public enum KeyCode { Escape }

	public enum SystemLanguage { Chinese, English, German }

	public static class Screen
	{
		public static int width, height;
		public static ScreenOrientation orientation;

		/// <summary>
		/// Unity gives the desktop's resolution when windowed; this stub returns the screen's width
		/// and height.
		/// </summary>
		public static Resolution currentResolution
		{
			get { return new Resolution { width = width, height = height }; }
		}
	}

	public static class Application
	{
		public static bool isEditor;
		public static NetworkReachability internetReachability;
		public static string loadedLevelName;

		public static void OpenURL(string url)
		{
			Console.WriteLine("url " + url);
		}

		public static void LoadLevel(string name)
		{
			Player.loads.Add(Tuple.Create(name, false));
		}

		public static void LoadLevelAdditive(string name)
		{
			Player.loads.Add(Tuple.Create(name, true));
		}
	}

	public static class Time
	{
		public static float deltaTime, smoothDeltaTime;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Player.keys.Contains(key);
		}
	}

	public static class GUI
	{
		/// <summary>
		/// Unity draws the text at position. This stub ignores position and only records the text
		/// in the frame's label list.
		/// </summary>
		public static void Label(Rect position, string text)
		{
			Player.guiLabels.Add(text);
		}
	}

	public static class Resources
	{
		// What the host registered under the path, else the text file Resources/PATH.txt beside the program.
		public static Object Load(string path)
		{
			Object asset;
			if (Player.assets.TryGetValue(path, out asset))
				return asset;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			return Player.scene.SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public struct LayerMask
	{
		static readonly string[] builtInLayers = { "Default", "TransparentFX", "Ignore Raycast", null, "Water" };

		public static int NameToLayer(string layerName)
		{
			return layerName == null ? -1 : Array.IndexOf(builtInLayers, layerName);
		}
	}

	public class AudioClip : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Material : Object
	{
		public Color color;
		System.Collections.Generic.Dictionary<string, float> floats = new System.Collections.Generic.Dictionary<string, float>();

		public void SetFloat(string propertyName, float value)
		{
			floats[propertyName] = value;
		}

		public float GetFloat(string propertyName)
		{
			return floats[propertyName];
		}
	}
}
