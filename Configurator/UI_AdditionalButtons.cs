/*
 * Wires five NGUI buttons to handlers: a Facebook post dialog, the video and PDF links, an options
 * window and an impressum window. The GuiLocked flag on AppController works as a modal lock. Each
 * handler returns at once while it is set, and opening a window or the warning dialog sets it. The
 * options, impressum and warning objects are hidden on Start and again on every enable. The
 * Facebook, video and PDF actions show the warning dialog instead when there is no internet
 * connection.
 */
using UnityEngine;

public class UI_AdditionalButtons : MonoBehaviour
{
    #region Public properties
	public UIButton facebookButton;
	public UIButton videoButton;
	public UIButton pdfButton;
	public UIButton settingButton;
	public UIButton impressumButton;
	public UI_Options options;
	public UI_Impressum impressum;
	public UI_WarnDialog warnDialog;
	#endregion

    #region MonoBehaviour events
	public void Start()
	{
		UIEventListener.Get(facebookButton.gameObject).onClick += OnFacebookButtonTouch;
		UIEventListener.Get(videoButton.gameObject).onClick += OnVideoButtonTouch;
		UIEventListener.Get(settingButton.gameObject).onClick += OnOptionsButtonTouch;
		UIEventListener.Get(pdfButton.gameObject).onClick += OnPDFButtonTouch;
		UIEventListener.Get(impressumButton.gameObject).onClick += OnImpressumButtonTouch;
		// Start hides the windows after registering the click handlers.
		options.gameObject.SetActiveRecursively(false);
		impressum.gameObject.SetActiveRecursively(false);
		warnDialog.gameObject.SetActiveRecursively(false);
	}

	public void OnEnable()
	{
		// Hides the windows again so that each re-enable starts with all three closed.
		options.gameObject.SetActiveRecursively(false);
		impressum.gameObject.SetActiveRecursively(false);
		warnDialog.gameObject.SetActiveRecursively(false);
	}
	
	private void ShowWarnDialog()
	{
		// Returns if another window already holds the lock, so only one dialog opens at a time.
		if(AppController.Instance.GuiLocked) {
			return;
		}
		AppController.Instance.GuiLocked = true;
		warnDialog.gameObject.SetActiveRecursively(true);
	}

	void OnFacebookButtonTouch(GameObject target)
	{
		if(AppController.Instance.GuiLocked) {
			return;
		}
		if(!DeviceUtils.HasInternetConnection()) {
			ShowWarnDialog();
			return;
		}
		
		// An existing session is logged out before the post dialog is shown.
		if(SocialNetworkingUtils.IsSessionValid())
		{
			SocialNetworkingUtils.Logout();
		}
		
		ShowFacebookPostDialog();
	}

	void OnVideoButtonTouch(GameObject target)
	{
		if(AppController.Instance.GuiLocked) {
			return;
		}
		if(!DeviceUtils.HasInternetConnection()) {
			ShowWarnDialog();
			return;
		}
		
		// Restores AppController's stored orientation before the link opens outside the app.
		if(Screen.orientation != AppController.Instance.deviceOrienation)
		{
			Screen.orientation = AppController.Instance.deviceOrienation;
		}
				
		Application.OpenURL(TextProvider.GetTextById("#LINK_TO_VIDEO"));
	}

	void OnPDFButtonTouch(GameObject target) 
	{
		if(AppController.Instance.GuiLocked) {
			return;
		}
		if(!DeviceUtils.HasInternetConnection()) {
			ShowWarnDialog();
			return;
		}
		
		if(Screen.orientation != AppController.Instance.deviceOrienation)
		{
			Screen.orientation = AppController.Instance.deviceOrienation;
		}
		
		Application.OpenURL(TextProvider.GetTextById("#LINK_TO_PDF"));
	}

	void OnOptionsButtonTouch(GameObject target)
	{
		if(AppController.Instance.GuiLocked) {
			return;
		}
		
		if(Screen.orientation != AppController.Instance.deviceOrienation)
		{
			Screen.orientation = AppController.Instance.deviceOrienation;
		}
		
		// Taking the lock before showing the window blocks every other button here until the lock
		// is cleared.
		AppController.Instance.GuiLocked = true;
		options.gameObject.SetActiveRecursively(true);
	}

	void OnImpressumButtonTouch(GameObject target)
	{
		if(AppController.Instance.GuiLocked) {
			return;
		}
		
		if(Screen.orientation != AppController.Instance.deviceOrienation)
		{
			Screen.orientation = AppController.Instance.deviceOrienation;
		}
		
		AppController.Instance.GuiLocked = true;
		impressum.gameObject.SetActiveRecursively(true);
	}
	#endregion

    #region Other methods	
	private void ShowFacebookPostDialog()
	{
		// Headline and post text come from localised text ids.
		string currentName = TextProvider.GetTextById("#TEXT_FACEBOOK_HEADLINE");
		string currentCaption = TextProvider.GetTextById("#TEXT_FACEBOOK_POST");
		SocialNetworkingUtils.ShowFacebookAppPostDialog("http://www.accessories-shop.example/", 
														currentName, 
														"http://www.accessories-shop.example/a-class-facebook", 
														string.Empty, 
														currentCaption);
	}
	#endregion
}
