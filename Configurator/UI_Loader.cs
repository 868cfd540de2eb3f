using UnityEngine;

public class UI_Loader : MonoBehaviour {
    public GameObject loader;
    public float speed;
    // Use this for initialization
    public void Start () {
        
    }
    
    // Update is called once per frame
    public void Update () {
        // Negated so a positive speed turns the other way; deltaTime keeps the spin rate
        // independent of frame rate.
        loader.transform.RotateAround(Vector3.forward, Time.deltaTime*-speed);
    }
}
