/*
 * Opens a Facebook feed dialog through the Android plugin, logging in first when no session is
 * valid. ShowFacebookAppPostDialog stores the post fields in a static dictionary, forces portrait
 * and subscribes the handlers. After a login, OnFacebookLoginSucceeded opens the dialog with those
 * stored fields. Every completion, failure or cancel handler calls DialogFinish, which
 * unsubscribes the handlers and restores the orientation held on AppController.
 */
using UnityEngine;
using System.Collections.Generic;

public class SocialNetworkingUtils : MonoBehaviour 
{
	/// <summary>
	/// Shared between the first call and the login callback, and replaced on each
	/// ShowFacebookAppPostDialog call.
	/// </summary>
	static Dictionary<string, string> postParameters;
	
	public static void ShowFacebookAppPostDialog( string linkUrl = "", string linkText = "", 
		string pictureLinkUrl = "", string caption = "", string description = "" )
	{
		// Only non-empty arguments become entries. For example, passing just a caption posts a
		// single caption entry.
		postParameters = new Dictionary<string, string>();
		if(!string.IsNullOrEmpty(linkUrl))
			postParameters.Add("link", linkUrl);
		if(!string.IsNullOrEmpty(linkText))
			postParameters.Add( "name", linkText );
		if(!string.IsNullOrEmpty(pictureLinkUrl))
			postParameters.Add( "picture", pictureLinkUrl );
		if(!string.IsNullOrEmpty(caption))
			postParameters.Add( "caption", caption );
		if(!string.IsNullOrEmpty(description))
			postParameters.Add( "description", description );
			
		Screen.orientation = ScreenOrientation.Portrait;
		
		// Handlers are subscribed before login is called, so the session-opened event can open the
		// dialog.
		if (!FacebookAndroid.isSessionValid()) 
		{
			FacebookAndroid.init();
			RegisterFacebookEvents();
     		FacebookAndroid.login();
		}
		else
		{
			RegisterFacebookEvents();
			FacebookAndroid.showDialog("stream.publish",postParameters);   
		}
	}
	
	public static void RegisterFacebookEvents()
	{
		FacebookManager.sessionOpenedEvent += OnFacebookLoginSucceeded;
		FacebookManager.loginFailedEvent += OnFacebookLoginFailed;
		FacebookManager.dialogDidNotCompleteEvent += OnFacebookDialogNotCompleted;
		FacebookManager.dialogCompletedEvent += OnFacebookDialogCompleted;
		FacebookManager.dialogFailedEvent += OnFacebookDialogFailed;
		FacebookManager.dialogCompletedWithUrlEvent += OnFacebookDialogCompletedWithUrl;
	}
	
	/// <summary>
	/// Removes exactly the handlers that RegisterFacebookEvents adds.
	/// </summary>
	public static void DeregisterFacebookEvents()
	{
		FacebookManager.sessionOpenedEvent -= OnFacebookLoginSucceeded;
		FacebookManager.loginFailedEvent -= OnFacebookLoginFailed;
		FacebookManager.dialogDidNotCompleteEvent -= OnFacebookDialogNotCompleted;
		FacebookManager.dialogCompletedEvent -= OnFacebookDialogCompleted;
		FacebookManager.dialogFailedEvent -= OnFacebookDialogFailed;
		FacebookManager.dialogCompletedWithUrlEvent -= OnFacebookDialogCompletedWithUrl;
	}
	
	public static void OnFacebookLoginSucceeded()
	{
		FacebookAndroid.showDialog("stream.publish",postParameters);   
	}
	
	public static void OnFacebookDialogCompleted()
	{
		DialogFinish();
	}
	
	public static void OnFacebookDialogCompletedWithUrl( string msg )
	{
		DialogFinish();
	}
	
	public static void OnFacebookDialogFailed( string errorMsg )
	{
		DialogFinish();
	}
	
	public static void OnFacebookDialogNotCompleted()
	{
		DialogFinish();
	}
	
	public static void OnFacebookLoginFailed( string errorMsg )
	{
		DialogFinish();
	}
	
	public static void DialogFinish()
	{
		DeregisterFacebookEvents();
		// Undoes the portrait switch made in ShowFacebookAppPostDialog.
		Screen.orientation = AppController.Instance.deviceOrienation;
	}
	
	public static bool IsSessionValid()
	{
		return FacebookAndroid.isSessionValid();
	}
	
	public static void Logout()
	{
		if ( FacebookAndroid.isSessionValid() )
		{
			FacebookAndroid.logout();
		}
	}
}
