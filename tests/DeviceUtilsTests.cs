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

public class ScreenTests : AppTest
{
	static string Atlas()
	{
		return ((GameObject)Resources.Load("GUI/GUIAtlas")).GetComponent<UIAtlas>().replacement.gameObject.name;
	}

	[Fact]
	public void AnSdScreenGetsTheSdAtlasesAndFonts()
	{
		Assert.Equal("GUIAtlasSD", Atlas());
		Assert.Equal("FontSD", Replacement("Fonts/Font"));
		Assert.Equal(10, Find("background").transform.localPosition.y);
		Assert.Equal(1024, Find("background").transform.localScale.x);
		Assert.Equal(-384, Find("startScreen").transform.localPosition.y);
	}

	[Fact]
	public void AnHdScreenGetsTheHdAtlasesAndFontsAndDoubledPanels()
	{
		App.Start(2048, 1536);
		Assert.Equal("GUIAtlasHD", Atlas());
		Assert.Equal("FontHD", Replacement("Fonts/Font"));
		Assert.Equal(20, Find("background").transform.localPosition.y);
		Assert.Equal(2048, Find("background").transform.localScale.x);
		Assert.Equal(-768, Find("startScreen").transform.localPosition.y);
		Assert.Equal(2, Find("startScreen").transform.localScale.x);
		Run("tap touchButton");
		Assert.Equal(-680, Find("listPanelContainer").transform.localPosition.y);
	}
}
