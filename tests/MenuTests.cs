using System;
using UnityEngine;
using Xunit;

public class MenuTests : AppTest
{
	[Fact]
	public void StartsOnTheMenuInGerman()
	{
		string shown = Run("show");
		Assert.Contains("touchButton \"3D-Ansicht\"", shown);
		Assert.DoesNotContain("tutorial", shown);
		Assert.DoesNotContain("options", shown);
	}

	[Fact]
	public void TouchLoadsTheCarWithTheGui()
	{
		Assert.Contains("level 02_01_touch\nlevel 03_ingamegui", Run("tap touchButton"));
		Assert.NotNull(Find("car"));
		Assert.Null(Find("menu"));
	}

	[Fact]
	public void ArShowsTheTutorialWhoseHomeReturnsAndWhoseContinueLoadsTheArLevel()
	{
		Run("tap arButton");
		Assert.True(Find("tutorial").active);
		Assert.False(Find("mainMenu").active);
		Assert.Contains("level 00_start", Run("tap tutorialHomeButton"));
		Run("tap arButton");
		Assert.Contains("level 02_02_ar\nlevel 03_ingamegui", Run("tap tutorialContinueButton"));
	}

	[Fact]
	public void HomeAndEscapeReloadTheMenuAndEscapeLeavesTheTutorial()
	{
		Assert.Contains("level 00_start", Run("tap homeButton"));
		Run("tap arButton");
		Assert.Equal("", Run("escape"));
		Assert.True(Find("mainMenu").active);
		Assert.False(Find("tutorial").active);
		Assert.Contains("level 00_start", Run("escape"));
	}

	[Fact]
	public void LanguageSwitchRelabelsTheScreenAndSwitchesTheFonts()
	{
		Run("tap settingButton");
		Assert.True(Get<UICheckbox>("germanButton").isChecked);
		Assert.Equal("FontSD", Replacement("Fonts/Font"));
		Run("tap englishButton");
		Assert.False(Find("options").active);
		Assert.Contains("touchButton \"3D view\"", Run("show"));
		Run("tap arButton");
		Assert.Equal("Point the camera at the marker.", Get<UILabel>("tutorial").text);
		Run("tap settingButton", "tap chineseButton");
		Assert.Equal("FontChineseSD", Replacement("Fonts/Font"));
		Assert.Equal("继续", Get<UILabel>("tutorialContinueButton").text);
	}

	[Fact]
	public void TheMenuComesBackWithOneControllerAndTheChosenLanguage()
	{
		Run("tap settingButton", "tap englishButton", "tap touchButton", "tap backButton", "wait 0");
		Assert.Single(Player.objects, go => go.name == "controller");
		Assert.Equal("3D view", Get<UILabel>("touchButton").text);
		Assert.Equal("", TextProvider.GetTextById("#UNKNOWN"));
	}

	[Fact]
	public void ImpressumOpensTheWebLinkAndTheMail()
	{
		Run("tap impressumButton");
		Assert.Contains("url http://www.accessories-shop.example/impressum", Run("tap webLinkButton"));
		Assert.Contains("url mailto:info@accessories-shop.example", Run("tap mailButton"));
		Run("tap closeButton");
		Assert.False(Find("impressum").active);
		Assert.False(Find("backgroundOverlay").active);
	}

	[Fact]
	public void VideoAndPdfOpenTheirLinks()
	{
		Assert.Contains("url http://www.accessories-shop.example/video-de", Run("tap videoButton"));
		Assert.Contains("url http://www.accessories-shop.example/zubehoer.pdf", Run("tap pdfButton"));
	}

	[Fact]
	public void OfflineTheOnlineButtonsShowTheWarnDialogInstead()
	{
		Run("online off");
		Assert.Equal("", Run("tap videoButton"));
		Assert.True(Find("warnDialog").active);
		Assert.True(AppController.Instance.GuiLocked);
		Run("tap closeButton");
		Assert.False(Find("warnDialog").active);
		Assert.False(AppController.Instance.GuiLocked);
		Assert.Equal("", Run("tap pdfButton", "tap closeButton", "tap facebookButton"));
		Assert.True(Find("warnDialog").active);
	}

	[Fact]
	public void FacebookShareRunsInPortraitAndRestoresTheOrientation()
	{
		ScreenOrientation during = ScreenOrientation.LandscapeLeft;
		Action completed = () => during = Screen.orientation;
		FacebookManager.dialogCompletedEvent += completed;
		string output = Run("tap facebookButton");
		FacebookManager.dialogCompletedEvent -= completed;
		Assert.Contains("facebook stream.publish\n  link: http://www.accessories-shop.example/\n  name: Mein Zubehör", output);
		Assert.Equal(ScreenOrientation.Portrait, during);
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		// The share left a session open: a share within it restores the orientation too.
		SocialNetworkingUtils.ShowFacebookAppPostDialog("http://www.accessories-shop.example/");
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
	}

	[Fact]
	public void TheGuiIsLockedWhileAWindowIsOpen()
	{
		Run("tap settingButton");
		Assert.True(Find("backgroundOverlay").active);
		Assert.Equal("", Run("tap touchButton", "tap videoButton", "tap impressumButton"));
		Assert.False(Find("impressum").active);
		Run("tap closeButton");
		Assert.Contains("level 02_01_touch", Run("tap touchButton"));
	}

	[Fact]
	public void FpsCounterLabelsTheFrameRate()
	{
		Run("show");
		Assert.Equal(30, float.Parse(Assert.Single(Player.guiLabels)), 3);
	}

	[Fact]
	public void SetLayerRecursivelyReachesInactiveChildren()
	{
		GameObject menu = Find("menu");
		menu.SetLayerRecursively("Water");
		Assert.All(menu.GetComponentsInChildren<Transform>(true), t => Assert.Equal(4, t.gameObject.layer));
		Assert.False(Find("tutorial").active);
	}
}
