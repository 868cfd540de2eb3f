using UnityEngine;

/// <summary>
/// Sits on each color button; UI_InGame reads both values when it is checked.
/// </summary>
public class CarColor : MonoBehaviour {
	public Color color;
	public float shininess;
}
