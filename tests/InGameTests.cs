using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class InGameTests : AppTest
{
	public InGameTests() : base("tap touchButton")
	{
	}

	static GameObject Part(string productId)
	{
		return Find("car/" + productId);
	}

	static bool Checked(string name)
	{
		return Player.objects.Select(go => go.GetComponent<UICheckbox>()).First(checkbox => checkbox != null && checkbox.gameObject.name == name).isChecked;
	}

	[Fact]
	public void CategoriesOpenSwitchAndCloseTheirSubPanelsAndColourTheirLabels()
	{
		Run("tap categorySportButton");
		Assert.True(Find("subCategorySportPanel").active);
		Assert.Equal(new Color(1, 0.5f, 0), Get<UILabel>("categorySportButton").color);
		Run("tap categoryCargoButton");
		Assert.False(Find("subCategorySportPanel").active);
		Assert.True(Find("subCategoryCargoPanel").active);
		Assert.Equal(new Color(1, 1, 1), Get<UILabel>("categorySportButton").color);
		Run("tap categoryCargoButton");
		Assert.False(Find("subCategoryCargoPanel").active);
		Assert.False(Checked("categoryCargoButton"));
		Run("tap categoryColorButton", "tap closeSubPanelButton");
		Assert.False(Find("subCategoryColorPanel").active);
		Assert.False(Checked("categoryColorButton"));
	}

	[Fact]
	public void SportProductGoesOntoTheCarAndIntoTheListAndOffAgain()
	{
		Run("tap categorySportButton");
		Assert.Contains("animation spoiler", Run("tap spoiler"));
		Assert.True(Part("spoiler").active);
		Assert.Equal("Heckspoiler", Get<UILabel>("spoiler/itemButton").text);
		Run("tap spoiler");
		Assert.False(Part("spoiler").active);
		Assert.Null(Find("listPanel/spoiler"));
	}

	[Fact]
	public void CargoProductsBringWhatTheyNeedAndDropWhatNeedsThem()
	{
		Run("tap categoryCargoButton", "tap roofBox");
		Assert.True(Checked("roofRails"));
		Assert.True(Part("roofRails").active);
		Assert.NotNull(Find("listPanel/roofRails"));
		Run("tap bikeRack");
		Assert.False(Checked("roofBox"));
		Assert.False(Part("roofBox").active);
		Assert.Null(Find("listPanel/roofBox"));
		Run("tap roofRails");
		Assert.False(Checked("bikeRack"));
		Assert.False(Part("bikeRack").active);
		Assert.Null(Find("listPanel/bikeRack"));
	}

	[Fact]
	public void WheelsGoOnOneAtATimeAndStay()
	{
		Assert.True(Part("wheel17").active);
		Run("tap categoryExterieurButton", "tap wheel18");
		Assert.False(Checked("wheel17"));
		Assert.False(Part("wheel17").active);
		Assert.Null(Find("listPanel/wheel17"));
		Run("tap wheel18", "tap openListButton");
		Assert.True(Part("wheel18").active);
		Assert.Contains("nothing to tap", Run("tap wheel18/removeButton"));
	}

	[Fact]
	public void ColourPaintsTheCar()
	{
		Material paint = Get<Car>("car").paint;
		Assert.Equal(new Color(0.75f, 0.75f, 0.75f), paint.color);
		Run("tap categoryColorButton", "tap black");
		Assert.Equal(new Color(0, 0, 0), paint.color);
		Assert.Equal(0.5f, paint.GetFloat("_Shininess"));
	}

	[Fact]
	public void ListOpensHighlightsRemovesAndCloses()
	{
		Run("tap categorySportButton", "tap spoiler");
		Assert.Contains("nothing to tap", Run("tap spoiler/itemButton"));
		Run("tap openListButton");
		Assert.Equal(80, Find("listPanelContainer").transform.localPosition.y);
		Assert.False(Find("subCategorySportPanel").active);
		Assert.Contains("animation spoiler", Run("tap spoiler/itemButton"));
		Run("tap categoryCargoButton", "tap roofBox", "tap roofRails/removeButton");
		Assert.Null(Find("listPanel/roofBox"));
		Assert.False(Checked("roofBox"));
		Assert.Equal(-60, Find("listPanel/spoiler").transform.localPosition.y);
		Run("tap closeListButton");
		Assert.Equal(-340, Find("listPanelContainer").transform.localPosition.y);
		Assert.Contains("nothing to tap", Run("tap spoiler/itemButton"));
	}

	[Fact]
	public void DayAndNightSwitchAfterTheChangeTime()
	{
		string output = Run("tap brightSettingButton");
		Assert.Contains("sound day", output);
		Assert.True(Find("sun").active);
		Assert.False(Find("moon").active);
		Assert.Equal(new Color(0.2f, 0.2f, 0.2f), Get<UISlicedSprite>("categorySportButton").color);
		Assert.Contains("nothing to tap: darkSettingButton", Run("tap darkSettingButton"));
		Run("wait 1.5");
		Assert.Contains("sound night", Run("tap darkSettingButton"));
		Assert.True(Find("moon").active);
	}

	[Fact]
	public void BackAndEscapeReturnToTheMenu()
	{
		Assert.Contains("level 00_start", Run("tap backButton"));
		Run("tap touchButton");
		Assert.Contains("level 00_start", Run("escape"));
	}

	[Fact]
	public void BillboardsPlayTheirHotspotsEachDelay()
	{
		Assert.Equal(2, Regex.Matches(Run("wait 4.1"), "animation hotspotRoof").Count);
	}
}

public class ArTests : AppTest
{
	public ArTests() : base("tap arButton", "tap tutorialContinueButton")
	{
	}

	[Fact]
	public void TheGuiWaitsForTheMarkerThenTurnsTheCar()
	{
		Assert.Contains("nothing to tap", Run("tap turnButton"));
		Assert.False(Find("brightSettingButton").active);
		Run("marker on", "tap turnButton");
		Assert.Equal(180, Find("car").transform.localEulerAngles.y, 3);
		Run("marker off");
		Assert.Contains("nothing to tap", Run("tap categorySportButton"));
		Assert.Contains("level 00_start", Run("tap backButton"));
	}

	[Fact]
	public void TheLoaderSpins()
	{
		float angle = Find("loader").transform.localEulerAngles.z;
		Run("wait 1");
		Assert.NotEqual(angle, Find("loader").transform.localEulerAngles.z);
	}
}
