using UnityEngine;

public class Environment : MonoBehaviour {
	#region Public fields
	public GameObject[] dayObjects;
	public GameObject[] nightObjects;
	public Color dayButtonColor;
	public Color nightButtonColor;
	public float changeTime;
	#endregion

	#region Private fields
	/// <summary>
	/// Seconds until a day/night change is done; it drops every frame and may go below zero.
	/// </summary>
	float changeTimeLeft;
	#endregion

	#region Static properties
	public static Environment Instance
	{
		get;
		private set;
	}
	#endregion

	#region MonoBehaviour methods
	public void Awake() {
		Instance = this;
	}

	public void Start() {
		SetSetting(Setting.Night);
		// Zeroed after the initial switch so the setting buttons are not blocked at startup.
		changeTimeLeft = 0;
	}

	public void Update() {
		changeTimeLeft -= Time.deltaTime;
	}
	#endregion

	#region Public methods
	/// <summary>
	/// Needs UI_InGame.Instance, which is also the case when called from Start.
	/// </summary>
	public void SetSetting(Setting setting) {
		foreach(GameObject dayObject in dayObjects)
		{
			dayObject.SetActiveRecursively(setting == Setting.Day);
		}
		foreach(GameObject nightObject in nightObjects)
		{
			nightObject.SetActiveRecursively(setting == Setting.Night);
		}
		UI_InGame.Instance.ColorMainButton(setting == Setting.Day ? dayButtonColor : nightButtonColor);
		// UI_InGame keeps the day/night buttons disabled until this reaches zero.
		changeTimeLeft = changeTime;
	}

	public bool SettingChangeDone() {
		return changeTimeLeft <= 0;
	}
	#endregion
}
