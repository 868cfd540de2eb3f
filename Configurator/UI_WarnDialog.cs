using UnityEngine;

/// <summary>
/// Warning window; its close button and overlay handling come from UI_Window.
/// </summary>
public class UI_WarnDialog : UI_Window {
	// Use this for initialization
	public void Start () {
		base.Awake ();
	}
}
