using System;
using System.IO;
using UnityEngine;

// Starts the app afresh, as the example does, and types commands as a user does.
public abstract class AppTest
{
	protected AppTest(params string[] commands)
	{
		App.Start(1024, 768);
		Run(commands);
	}

	protected static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string command in commands)
				App.Run(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString().Replace("\r", "");
	}

	protected static GameObject Find(string path)
	{
		return App.Find(path);
	}

	protected static T Get<T>(string path) where T : Component
	{
		return App.Find(path).GetComponent<T>();
	}

	protected static string Replacement(string font)
	{
		return ((GameObject)Resources.Load(font)).GetComponent<UIFont>().replacement.gameObject.name;
	}
}
