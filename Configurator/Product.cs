using UnityEngine;

public class Product : MonoBehaviour {
	public string Id;
	/// <summary>
	/// Id of the product this one needs; null or empty means none.
	/// </summary>
	public string dependingProductId;
}
