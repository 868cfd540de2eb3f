/*
 * Each time the time summed over frames reaches delay, the count goes back to zero and the
 * animation on every hotspot plays again.
 */
using UnityEngine;

public class BillboardUpdate : MonoBehaviour {
	public float delay;
	public GameObject[] billboardHotspot;
	float deltaTime=0;
	
	void Update () {
		deltaTime += Time.deltaTime;
		if(deltaTime>=delay) {
			deltaTime = 0;
			foreach(GameObject hotspot in billboardHotspot) {
				hotspot.animation.Play();
			}
		}
	}
}
