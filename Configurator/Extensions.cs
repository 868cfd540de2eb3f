/*
 * Adds a GameObject extension that puts the object and every descendant on one named layer.
 */
using UnityEngine;

public static class Extensions {
    public static void SetLayerRecursively(this GameObject gameObject, string layerName, 
    	bool includeInactive = true) {
        	// Inactive children are included unless includeInactive is false.
        	foreach (var child in gameObject.GetComponentsInChildren<Transform>(includeInactive)) {
            	child.gameObject.layer = LayerMask.NameToLayer(layerName);
        	}
        }
}
