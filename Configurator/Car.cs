using UnityEngine;

public class Car : MonoBehaviour {
	#region Public fields
	public Material paint;
	#endregion

	#region Static properties
	public static Car Instance
	{
		get;
		private set;
	}
	#endregion

	#region MonoBehaviour events
	public void Awake() {
		Instance = this;
	}

	// The AR camera finds and loses the marker.
	void OnTrackingFound() {
		UI_InGame.Instance.Enabled = true;
	}

	void OnTrackingLost() {
		UI_InGame.Instance.Enabled = false;
	}
	#endregion

	#region Public methods
	// Each product is a part of the car, named by the product's id.
	public void SetProductActive(string productId, bool active) {
		// productId must name a direct child of the car; only that child's subtree is switched.
		transform.Find(productId).gameObject.SetActiveRecursively(active);
	}

	public void HighlightProduct(string productId) {
		transform.Find(productId).gameObject.animation.Play();
	}

	public void SetColor(Color color, float shininess) {
		paint.color = color;
		paint.SetFloat("_Shininess", shininess);
	}

	public void Turn() {
		// This RotateAround overload takes radians, so PI is a half turn about world up.
		transform.RotateAround(Vector3.up, Mathf.PI);
	}
	#endregion
}
