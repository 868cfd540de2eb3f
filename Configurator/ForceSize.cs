/*
 * Sets this object's local scale once in Awake from the screen size in pixels, halving it on
 * iPadHD and AndroidFullHD devices. With stretchY off, only x changes and y is kept.
 */
using UnityEngine;

public class ForceSize : MonoBehaviour {
	public bool stretchY;
	public bool noScaleBackground;
	
    void Awake() {
		if(stretchY)
		{
			if(noScaleBackground)
			{
        		// noScaleBackground skips the device check and always uses the full screen size.
        		transform.localScale = new Vector3(Screen.width, Screen.height, transform.localScale.z);
			}
			else
			{
				if(DeviceUtils.GetDevice()==DeviceUtils.Device.iPadHD || DeviceUtils.GetDevice()==DeviceUtils.Device.AndroidFullHD)
				{
        			// Integer division: a width of 1537 gives 768.
        			transform.localScale = new Vector3(Screen.width/2, Screen.height/2, transform.localScale.z);
				}
				else
				{
					transform.localScale = new Vector3(Screen.width, Screen.height, transform.localScale.z);
				}
			}
		}
		else
		{
			if(DeviceUtils.GetDevice()==DeviceUtils.Device.iPadHD || DeviceUtils.GetDevice()==DeviceUtils.Device.AndroidFullHD)
			{
        		transform.localScale = new Vector3(Screen.width/2, transform.localScale.y, transform.localScale.z);
			}
			else
			{
				transform.localScale = new Vector3(Screen.width, transform.localScale.y, transform.localScale.z);
			}
		}
	}
}
