// Stand-in for the Prime31 Facebook plug-in for Android, without network: login opens a session,
// a dialog prints its method and parameters and completes.
using System;
using System.Collections.Generic;

public static class FacebookAndroid
{
	static bool sessionValid;

	public static void init()
	{
	}

	public static void login()
	{
		sessionValid = true;
		if (FacebookManager.sessionOpenedEvent != null)
			FacebookManager.sessionOpenedEvent();
	}

	public static void logout()
	{
		sessionValid = false;
	}

	public static bool isSessionValid()
	{
		return sessionValid;
	}

	public static void showDialog(string method, Dictionary<string, string> parameters)
	{
		Console.WriteLine("facebook " + method);
		foreach (KeyValuePair<string, string> parameter in parameters)
			Console.WriteLine("  " + parameter.Key + ": " + parameter.Value);
		if (FacebookManager.dialogCompletedEvent != null)
			FacebookManager.dialogCompletedEvent();
	}
}

public static class FacebookManager
{
	public static Action sessionOpenedEvent;
	public static Action<string> loginFailedEvent;
	public static Action dialogCompletedEvent;
	public static Action dialogDidNotCompleteEvent;
	public static Action<string> dialogFailedEvent;
	public static Action<string> dialogCompletedWithUrlEvent;
}
