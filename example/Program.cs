using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The host's part: sets the screen, registers the levels, loads 00_start and runs a frame after each
// typed command.
public static class App
{
	public const float FrameTime = 1f / 30;

	public static void Main(string[] args)
	{
		// Both sizes are read only when two or more arguments are given; otherwise the screen is
		// 1024 by 768.
		Start(args.Length > 1 ? int.Parse(args[0]) : 1024, args.Length > 1 ? int.Parse(args[1]) : 768);
		string line;
		while ((line = Console.ReadLine()) != null && Run(line))
		{
		}
	}

	public static void Start(int width, int height)
	{
		Player.Reset();
		Screen.width = width;
		Screen.height = height;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Levels.Register();
		// LoadLevel only queues the load. The first frame builds 00_start at its end and wakes its
		// behaviours, and the second runs their Start and first Update.
		Application.LoadLevel("00_start");
		Player.Frame(FrameTime);
		Player.Frame(FrameTime);
	}

	// Runs one command and a frame, in which a tap or show comes as the user's input; false on quit.
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(' ');
		string argument = words.Length > 1 ? words[1] : "";
		Action input = null;
		switch (words[0])
		{
			case "tap":
				input = () => Tap(argument);
				break;
			case "escape":
				Player.Press(KeyCode.Escape);
				break;
			case "wait":
				// For "wait 1" this loop runs 29 frames, and one more follows after the switch, 30
				// in all. A zero or negative argument runs only that last frame.
				for (int frame = 1; frame < float.Parse(argument, CultureInfo.InvariantCulture) / FrameTime; frame++)
					Player.Frame(FrameTime);
				break;
			case "marker":
				Find("car")?.SendMessage(argument == "on" ? "OnTrackingFound" : "OnTrackingLost");
				break;
			case "online":
				Application.internetReachability = argument == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
				break;
			case "show":
				input = Show;
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("commands: tap NAME, escape, wait SECONDS, marker on|off, online on|off, show, quit");
				break;
		}
		// A pressed Escape stays in the key set for this frame's Update and is cleared at its end.
		Player.Frame(FrameTime, input);
		return true;
	}

	// An object by its name, or by a path of names; a tappable one first.
	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		// Names are matched from the last one up through the parents, so "languages/germanButton"
		// finds germanButton under any object named languages. Tappable matches come first, others
		// in scene order.
		return Player.objects.Where(go => Matches(go.transform, names, names.Length - 1)).OrderBy(go => !Tappable(go)).FirstOrDefault();
	}

	static bool Matches(Transform t, string[] names, int last)
	{
		return last < 0 || (t != null && t.gameObject.name == names[last] && Matches(t.parent, names, last - 1));
	}

	static bool Tappable(GameObject go)
	{
		return go.active && go.collider != null && go.collider.enabled;
	}

	// A touch as NGUI's camera gives it.
	static void Tap(string path)
	{
		GameObject go = Find(path);
		if (go == null || !Tappable(go))
		{
			Console.WriteLine("nothing to tap: " + path);
			return;
		}
		go.SendMessage("OnPress", true);
		go.SendMessage("OnPress", false);
		go.SendMessage("OnClick");
	}

	static void Show()
	{
		foreach (GameObject go in Player.objects.Where(go => go.transform.parent == null))
			Show(go, "");
		// Show runs as the frame's input, before OnGUI clears the list, so these are the previous
		// frame's labels.
		foreach (string label in Player.guiLabels)
			Console.WriteLine("gui " + label);
	}

	static void Show(GameObject go, string indent)
	{
		if (!go.active)
			return;
		string line = indent + go.name;
		UILabel label = go.GetComponent<UILabel>();
		if (label != null && !string.IsNullOrEmpty(label.text))
			line += " \"" + label.text + "\"";
		UICheckbox checkbox = go.GetComponent<UICheckbox>();
		if (checkbox != null)
			line += checkbox.isChecked ? " [x]" : " [ ]";
		Vector3 r = go.transform.localEulerAngles;
		if (r.x != 0 || r.y != 0 || r.z != 0)
			line += string.Format(CultureInfo.InvariantCulture, " rotation ({0:0.#}, {1:0.#}, {2:0.#})", r.x, r.y, r.z);
		Car car = go.GetComponent<Car>();
		if (car != null)
			line += string.Format(CultureInfo.InvariantCulture, " paint ({0:0.##}, {1:0.##}, {2:0.##}) shininess {3:0.##}", car.paint.color.r, car.paint.color.g, car.paint.color.b, car.paint.GetFloat("_Shininess"));
		Console.WriteLine(line);
		foreach (Transform child in go.transform)
			Show(child.gameObject, indent + "  ");
	}
}
