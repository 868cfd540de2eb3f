using UnityEngine;

public class AppController : MonoBehaviour {
	#region Public fields
	public ScreenOrientation deviceOrienation;
	#endregion

	#region Static properties
	public static AppController Instance
	{
		get;
		private set;
	}
	#endregion

	#region Public properties
	public bool GuiLocked
	{
		get;
		set;
	}
	#endregion

	#region MonoBehaviour methods
	/// <summary>
	/// The first instance survives scene loads; later copies destroy themselves, so Instance never
	/// changes.
	/// </summary>
	public void Awake() {
		if(Instance!=null)
		{
			Destroy(gameObject);
		}
		else
		{
			Instance = this;
			DontDestroyOnLoad(this);
		}
	}

	public void Start() {
		Screen.orientation = deviceOrienation;
	}
	#endregion

	#region Other public methods
	public void LoadScene(string sceneName) {
		// A lock left by an open dialog is cleared before the next scene.
		GuiLocked = false;
		Application.LoadLevel(sceneName);
	}
	#endregion
}
