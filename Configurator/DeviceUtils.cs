/*
 * Classifies the running device into one of a few display classes from its screen size and
 * orientation, and reports whether the network is reachable. GetDevice gets its size from
 * GetScreenResolution.
 */
using UnityEngine;

public class DeviceUtils 
{
	public enum Device
	{
		iPhoneSD,
		iPhoneHD,
		iPadSD,
		iPadHD,
		AndroidFullHD
	}
	
	public static Resolution GetScreenResolution()
	{
		// In the editor this uses the game view's width and height. On a device it uses the
		// display's current resolution.
		var res = new Resolution();
		if(Application.isEditor)
		{
			res.width = Screen.width;
			res.height = Screen.height;
		}
		else
		{
			res = Screen.currentResolution;
		}
		
		return res;
	}
	
	public static Device GetDevice()
	{
		var res = GetScreenResolution();
		var device = Device.iPhoneSD;
		
		// A large editor game view, such as 1920x1080, is classed as AndroidFullHD before
		// orientation is checked.
		if(Application.isEditor && res.width >= 1280 && res.height >= 960)
		{
			device = Device.AndroidFullHD;
			return device;
		}
		
		// Portrait matches on width, and every other orientation matches on height. For example, a
		// landscape 2048x1536 screen maps to iPadHD by its 1536 height.
		if(Screen.orientation == ScreenOrientation.Portrait)
		{
			switch (res.width)
			{		
			case 320:
				device = Device.iPhoneSD;
				break;
				
			case 640:
				device = Device.iPhoneHD;
				break;
				
			case 768:
				device = Device.iPadSD;
				break;
				
			case 1536:
				device = Device.iPadHD;
				break;
				
			case 1080:
				device = Device.AndroidFullHD;
				break;
				
			// Any size not listed falls back to iPadSD, in both branches.
			default:
				device = Device.iPadSD;
				break;
			}
		}
		else
		{
			switch (res.height)
			{		
			case 320:
				device = Device.iPhoneSD;
				break;
				
			case 640:
				device = Device.iPhoneHD; 
				break;
				
			case 768:
				device = Device.iPadSD;
				break;
				
			case 1536:
				device = Device.iPadHD;
				break;
				
			// In this branch AndroidFullHD matches a height of 957, not 1080.
			case 957:
				device = Device.AndroidFullHD;
				break;
				
			default: 
				device = Device.iPadSD;
				break;
			}
		}
		
		return device;
	}
	
	public static bool HasInternetConnection()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
