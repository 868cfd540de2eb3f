/*
 * Extends UI_Window with two click handlers: one opens a localised web page and the other opens a
 * mail client with a localised address.
 */
using UnityEngine;

public class UI_Impressum : UI_Window
{
    #region Public properties
	public GameObject webLinkButton;
	public GameObject mailButton;
	#endregion

    #region MonoBehaviour events
	public override void Awake()
	{
		// Base Awake runs before the handlers are attached.
		base.Awake();
		
		UIEventListener.Get(webLinkButton).onClick += OnWebLinkButtonTouch;
		UIEventListener.Get(mailButton).onClick += OnMailButtonTouch;
	}
	#endregion
	
	private void OnWebLinkButtonTouch(GameObject target)
	{
		Application.OpenURL(TextProvider.GetTextById("#LINK_TO_WEBPAGE_IMPRESSUM"));
	}
	
	private void OnMailButtonTouch(GameObject target)
	{
		// The mailto: prefix makes OpenURL open a new mail to the localised address.
		Application.OpenURL("mailto:"+TextProvider.GetTextById("#MAIL_TO_EMAIL_ADRESSE_IMPRESSUM"));
	}
}
