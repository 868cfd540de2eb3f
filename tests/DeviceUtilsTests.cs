using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DeviceUtilsTests
{
	[Theory]
	[InlineData(ScreenOrientation.Portrait, 320, 480, DeviceUtils.Device.iPhoneSD)]
	[InlineData(ScreenOrientation.Portrait, 640, 960, DeviceUtils.Device.iPhoneHD)]
	[InlineData(ScreenOrientation.Portrait, 768, 1024, DeviceUtils.Device.iPadSD)]
	[InlineData(ScreenOrientation.Portrait, 1536, 2048, DeviceUtils.Device.iPadHD)]
	[InlineData(ScreenOrientation.Portrait, 1080, 1920, DeviceUtils.Device.AndroidFullHD)]
	[InlineData(ScreenOrientation.Portrait, 600, 1024, DeviceUtils.Device.iPadSD)]
	[InlineData(ScreenOrientation.LandscapeLeft, 480, 320, DeviceUtils.Device.iPhoneSD)]
	[InlineData(ScreenOrientation.LandscapeLeft, 960, 640, DeviceUtils.Device.iPhoneHD)]
	[InlineData(ScreenOrientation.LandscapeLeft, 1024, 768, DeviceUtils.Device.iPadSD)]
	[InlineData(ScreenOrientation.LandscapeLeft, 2048, 1536, DeviceUtils.Device.iPadHD)]
	[InlineData(ScreenOrientation.LandscapeLeft, 1920, 957, DeviceUtils.Device.AndroidFullHD)]
	[InlineData(ScreenOrientation.LandscapeLeft, 1024, 600, DeviceUtils.Device.iPadSD)]
	public void GetDeviceKnowsTheScreensByTheirShortSide(ScreenOrientation orientation, int width, int height, DeviceUtils.Device device)
	{
		Application.isEditor = false;
		Screen.orientation = orientation;
		Screen.width = width;
		Screen.height = height;
		Assert.Equal(device, DeviceUtils.GetDevice());
	}
}
