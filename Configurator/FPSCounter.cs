using UnityEngine;

[System.Serializable]
public class FPSCounter : MonoBehaviour {
    public int xPos;
    public int yPos;
    public int wide;
    public int high;

    private float fps;

    public void Update() {
        // Inverts the smoothed frame time into frames per second, so 0.02 seconds gives 50.
        fps = 1f / Time.smoothDeltaTime;
    }
    
    public void OnGUI() {
        // The left edge is Screen.width minus wide, so the label sits flush against the right edge
        // of the screen.
        GUI.Label(new Rect(Screen.width - wide, yPos, wide, high), fps.ToString());
    }
}
