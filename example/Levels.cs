/*
 * Registers shared asset objects with Player and maps four level names to methods that build each
 * level's object tree in code. Register makes the atlases, fonts and list item prefab, then fills
 * Player.levels. When Application.LoadLevel is later processed, Player calls the matching builder.
 * The builders combine small helpers and assign the created objects and components to the public
 * fields of the game's scripts. While a builder runs, Player collects the new objects and wakes
 * their behaviours only afterwards, so every field is wired before Awake and OnEnable.
 */
using System.Linq;
using AnimationOrTween;
using UnityEngine;

// The four levels, built as their scenes hold them, and the placeholder atlases, fonts and list item.
public static class Levels
{
	/// <summary>
	/// CarModel makes one hidden car child per id, and InGameGui's product buttons use the same
	/// ids, so a button and a car part share a name such as "roofBox".
	/// </summary>
	static readonly string[] productIds = { "spoiler", "roofRails", "roofBox", "bikeRack", "wheel17", "wheel18" };
	static readonly Color white = new Color(1, 1, 1), dark = new Color(0.2f, 0.2f, 0.2f), orange = new Color(1, 0.5f, 0, 0.6f);
	/// <summary>
	/// Made once by Register and stored as an asset, so it outlives level changes. InGameGui hands
	/// this same object to the GUI, and it stays null until Register has run.
	/// </summary>
	static GameObject listItem;

	public static void Register()
	{
		foreach (string atlas in new[] { "GUIAtlas", "GUIAtlasSD", "GUIAtlasHD" })
			Asset<UIAtlas>("GUI/" + atlas);
		foreach (string font in new[] { "Font", "FontSD", "FontHD", "FontChineseSD", "FontChineseHD" })
			Asset<UIFont>("Fonts/" + font);
		// Player.Asset takes the whole prefab tree, inactive parts included, out of the scene, so
		// frames never run its behaviours and App.Show never lists it.
		listItem = ListItemPrefab();
		Player.Asset("listItem", listItem);
		// Keys are the names passed to Application.LoadLevel. Player looks the builder up here
		// only when it processes the load at the end of a frame.
		Player.levels["00_start"] = Start;
		Player.levels["02_01_touch"] = Touch;
		Player.levels["02_02_ar"] = AR;
		Player.levels["03_ingamegui"] = InGameGui;
	}

	/// <summary>
	/// Names the object after the second path segment and registers it under the full path. For
	/// example, "Fonts/FontSD" gives an object "FontSD" that Resources.Load("Fonts/FontSD")
	/// returns. A path without '/' throws IndexOutOfRangeException.
	/// </summary>
	static void Asset<T>(string path) where T : Component, new()
	{
		GameObject go = new GameObject(path.Split('/')[1]);
		go.AddComponent<T>();
		Player.Asset(path, go);
	}

	/// <summary>
	/// A null parent leaves a root object. Roots are where App.Show starts, and a non-additive
	/// level load destroys them unless they are kept.
	/// </summary>
	static GameObject Go(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// The Collider is what makes the object tappable for App.Tap. With a null textId no UILabel is
	/// added.
	/// </summary>
	static GameObject Button(string name, GameObject parent, string textId = null)
	{
		GameObject go = Go(name, parent);
		go.AddComponent<Collider>();
		go.AddComponent<UIButton>();
		if (textId != null)
			go.AddComponent<UILabel>().id = textId;
		return go;
	}

	/// <summary>
	/// With a null root the checkbox toggles on its own. With a root, checking it unchecks every
	/// other UICheckbox under that root.
	/// </summary>
	static UICheckbox Checkbox(GameObject go, GameObject radioButtonRoot, bool startsChecked = false)
	{
		UICheckbox checkbox = go.AddComponent<UICheckbox>();
		checkbox.radioButtonRoot = radioButtonRoot == null ? null : radioButtonRoot.transform;
		checkbox.startsChecked = startsChecked;
		return checkbox;
	}

	static GameObject Panel(string name, GameObject parent, string tag, float y)
	{
		GameObject go = Go(name, parent);
		go.tag = tag;
		go.transform.localPosition = new Vector3(0, y, 0);
		go.AddComponent<UIPanel>();
		return go;
	}

	/// <summary>
	/// The window object is itself a labelled button carrying T, with a child close button. The
	/// fields are set right after AddComponent, which during a level build is still before T's
	/// Awake.
	/// </summary>
	static T Window<T>(string name, GameObject parent, GameObject overlay, string textId) where T : UI_Window, new()
	{
		T window = Button(name, parent, textId).AddComponent<T>();
		window.backgroundOverlay = overlay;
		window.closeButton = Button("closeButton", window.gameObject);
		return window;
	}

	static void Start()
	{
		GameObject controller = Go("controller", null);
		controller.AddComponent<AppController>().deviceOrienation = ScreenOrientation.LandscapeLeft;
		UIController ui = controller.AddComponent<UIController>();
		ui.referenceAtlas = new[] { "GUIAtlas" };
		ui.atlasSDPath = new[] { "GUIAtlasSD" };
		ui.atlasHDPath = new[] { "GUIAtlasHD" };
		ui.referenceFont = new[] { "Font" };
		ui.fontSDPath = new[] { "FontSD" };
		ui.fontHDPath = new[] { "FontHD" };
		ui.chineseFontSDPath = new[] { "FontChineseSD" };
		ui.chineseFontHDPath = new[] { "FontChineseHD" };
		controller.AddComponent<TextProvider>();
		FPSCounter fps = controller.AddComponent<FPSCounter>();
		fps.wide = 80;
		fps.high = 20;

		GameObject root = Go("menu", null);
		UI_MainMenue menu = root.AddComponent<UI_MainMenue>();
		Panel("background", root, "ScaledBackground", 10).AddComponent<ForceSize>().stretchY = true;
		Panel("startScreen", root, "StartScreen", 0);
		menu.mainMenu = Go("mainMenu", root);
		menu.touchButton = Button("touchButton", menu.mainMenu, "#GUI_BUTTON_TOUCH").GetComponent<UIButton>();
		menu.arButton = Button("arButton", menu.mainMenu, "#GUI_BUTTON_AR").GetComponent<UIButton>();
		menu.homeButton = Button("homeButton", menu.mainMenu).GetComponent<UIButton>();
		menu.tutorial = Go("tutorial", root);
		menu.tutorial.AddComponent<UILabel>().id = "#TEXT_TUTORIAL";
		menu.tutorialContinueButton = Button("tutorialContinueButton", menu.tutorial, "#GUI_BUTTON_CONTINUE").GetComponent<UIButton>();
		menu.tutorialHomeButton = Button("tutorialHomeButton", menu.tutorial).GetComponent<UIButton>();

		// One overlay, shared by the options, impressum and warning windows. Deactivating it
		// during the build makes Player's post-build Enable skip it.
		GameObject overlay = Go("backgroundOverlay", root);
		overlay.SetActiveRecursively(false);
		UI_AdditionalButtons buttons = Go("additionalButtons", root).AddComponent<UI_AdditionalButtons>();
		buttons.facebookButton = Button("facebookButton", buttons.gameObject).GetComponent<UIButton>();
		buttons.videoButton = Button("videoButton", buttons.gameObject).GetComponent<UIButton>();
		buttons.pdfButton = Button("pdfButton", buttons.gameObject).GetComponent<UIButton>();
		buttons.settingButton = Button("settingButton", buttons.gameObject).GetComponent<UIButton>();
		buttons.impressumButton = Button("impressumButton", buttons.gameObject).GetComponent<UIButton>();
		buttons.options = Window<UI_Options>("options", root, overlay, "#GUI_HEADLINE_OPTIONS");
		GameObject languages = Go("languages", buttons.options.gameObject);
		// One radio button per language under the shared languages root, and none starts checked.
		// For example, German gives "germanButton" with text id "#GUI_BUTTON_GERMAN".
		foreach (SystemLanguage language in new[] { SystemLanguage.German, SystemLanguage.English, SystemLanguage.Chinese })
		{
			GameObject go = Button(language.ToString().ToLower() + "Button", languages, "#GUI_BUTTON_" + language.ToString().ToUpper());
			Checkbox(go, languages);
			go.AddComponent<LangButton>().language = language;
		}
		buttons.impressum = Window<UI_Impressum>("impressum", root, overlay, "#TEXT_IMPRESSUM");
		buttons.impressum.webLinkButton = Button("webLinkButton", buttons.impressum.gameObject);
		buttons.impressum.mailButton = Button("mailButton", buttons.impressum.gameObject);
		buttons.warnDialog = Window<UI_WarnDialog>("warnDialog", root, overlay, "#TEXT_NO_CONNECTION");
	}

	static void CarModel()
	{
		Car car = Go("car", null).AddComponent<Car>();
		car.paint = new Material { name = "paint" };
		foreach (string id in productIds)
		{
			GameObject part = Go(id, car.gameObject);
			part.AddComponent<Animation>();
			part.SetActiveRecursively(false);
		}
	}

	static void Touch()
	{
		CarModel();
		Environment environment = Go("environment", null).AddComponent<Environment>();
		environment.dayObjects = new[] { Go("sun", environment.gameObject) };
		environment.nightObjects = new[] { Go("moon", environment.gameObject) };
		environment.dayObjects[0].SetActiveRecursively(false);
		environment.dayButtonColor = dark;
		environment.nightButtonColor = white;
		environment.changeTime = 1;
		BillboardUpdate billboards = Go("billboards", null).AddComponent<BillboardUpdate>();
		billboards.delay = 2;
		billboards.billboardHotspot = new[] { Go("hotspotRoof", billboards.gameObject), Go("hotspotWheels", billboards.gameObject) };
		foreach (GameObject hotspot in billboards.billboardHotspot)
			hotspot.AddComponent<Animation>();
	}

	static void AR()
	{
		CarModel();
		UI_Loader loader = Go("loading", null).AddComponent<UI_Loader>();
		loader.loader = Go("loader", loader.gameObject);
		loader.speed = 3;
	}

	/// <summary>
	/// Categories form a radio group, but optionCanBeNone lets a click on the checked one uncheck
	/// it, leaving no category chosen. Each change is sent as OnCategoryButtonChanged(bool) to the
	/// button's own components. The label comes from the UILabel that Button added, so textId must
	/// not be null.
	/// </summary>
	static GameObject Category(string name, GameObject categories, string textId)
	{
		GameObject go = Button(name, categories, textId);
		UICheckbox checkbox = Checkbox(go, categories);
		checkbox.optionCanBeNone = true;
		checkbox.eventReceiver = go;
		checkbox.functionName = "OnCategoryButtonChanged";
		MainCategoryButton category = go.AddComponent<MainCategoryButton>();
		category.label = go.GetComponent<UILabel>();
		category.label.color = white;
		category.background = go.AddComponent<UISlicedSprite>();
		category.checkmark = go.AddComponent<UISprite>();
		category.checkmark.color = orange;
		return go;
	}

	/// <summary>
	/// Text and sprite names derive from the id: "roofBox" gives "#GUI_LABEL_PRODUCT_ROOFBOX_01"
	/// and "icon_roofBox". A null radioButtonRoot makes an independent toggle.
	/// </summary>
	static Product ProductButton(string id, GameObject panel, GameObject radioButtonRoot = null, string dependingProductId = null)
	{
		GameObject go = Button(id, panel, "#GUI_LABEL_PRODUCT_" + id.ToUpper() + "_01");
		go.AddComponent<UISlicedSprite>().spriteName = "icon_" + id;
		Checkbox(go, radioButtonRoot);
		Product product = go.AddComponent<Product>();
		product.Id = id;
		product.dependingProductId = dependingProductId;
		return product;
	}

	static void ColorButton(string id, GameObject panel, Color color, float shininess, bool startsChecked)
	{
		GameObject go = Button(id, panel, "#GUI_LABEL_COLOR_" + id.ToUpper());
		Checkbox(go, panel, startsChecked);
		CarColor carColor = go.AddComponent<CarColor>();
		carColor.color = color;
		carColor.shininess = shininess;
	}

	static GameObject ListItemPrefab()
	{
		GameObject go = new GameObject("listItem");
		ListItem item = go.AddComponent<ListItem>();
		item.itemButton = Button("itemButton", go);
		item.itemButton.AddComponent<UISlicedSprite>();
		item.descriptionLabelPart1 = item.itemButton.AddComponent<UILabel>();
		item.descriptionLabelPart2 = go.AddComponent<UILabel>();
		item.descriptionLabelPart3 = go.AddComponent<UILabel>();
		item.removeButton = Button("removeButton", go);
		return go;
	}

	static void InGameGui()
	{
		GameObject root = Go("inGameGui", null);
		UI_InGame gui = root.AddComponent<UI_InGame>();
		GameObject categories = Go("categories", root);
		gui.categorySportButton = Category("categorySportButton", categories, "#GUI_BUTTON_SPORT");
		gui.categoryCargoButton = Category("categoryCargoButton", categories, "#GUI_BUTTON_CARGO");
		gui.categoryExterieurButton = Category("categoryExterieurButton", categories, "#GUI_BUTTON_EXTERIEUR");
		gui.categoryColorButton = Category("categoryColorButton", categories, "#GUI_BUTTON_COLOR");

		gui.subCategorySportPanel = Go("subCategorySportPanel", root);
		ProductButton("spoiler", gui.subCategorySportPanel);
		gui.subCategoryCargoPanel = Go("subCategoryCargoPanel", root);
		ProductButton("roofRails", gui.subCategoryCargoPanel);
		ProductButton("roofBox", gui.subCategoryCargoPanel, null, "roofRails");
		ProductButton("bikeRack", gui.subCategoryCargoPanel, null, "roofRails");
		gui.subCategoryExterieurPanel = Go("subCategoryExterieurPanel", root);
		gui.currentExterieurProduct = ProductButton("wheel17", gui.subCategoryExterieurPanel, gui.subCategoryExterieurPanel);
		gui.currentExterieurProduct.GetComponent<UICheckbox>().startsChecked = true;
		ProductButton("wheel18", gui.subCategoryExterieurPanel, gui.subCategoryExterieurPanel);
		gui.subCategoryColorPanel = Go("subCategoryColorPanel", root);
		ColorButton("silver", gui.subCategoryColorPanel, new Color(0.75f, 0.75f, 0.75f), 0.8f, true);
		ColorButton("black", gui.subCategoryColorPanel, new Color(0, 0, 0), 0.5f, false);
		GameObject[] panels = { gui.subCategorySportPanel, gui.subCategoryCargoPanel, gui.subCategoryExterieurPanel, gui.subCategoryColorPanel };
		// ToArray creates one close button per panel now, in panel order, before the loop below
		// looks each one up by name. The shared name resolves because each panel holds just one.
		gui.closeSubPanelButton = panels.Select(panel => Button("closeSubPanelButton", panel)).ToArray();
		foreach (GameObject panel in panels)
		{
			panel.transform.Find("closeSubPanelButton").gameObject.AddComponent<UISlicedSprite>();
			panel.SetActiveRecursively(false);
		}

		gui.listPanelContainer = Go("listPanelContainer", root);
		TweenPosition tween = gui.listPanelContainer.AddComponent<TweenPosition>();
		// The container starts at the GUI's closed-list position, and that same point becomes the
		// tween's from.
		tween.from = gui.listPanelContainer.transform.localPosition = new Vector3(0, gui.posCloseList, 0);
		tween.to = new Vector3(0, gui.posOpenList, 0);
		GameObject scrollPanel = Go("listScrollPanel", gui.listPanelContainer);
		UIPanel clip = scrollPanel.AddComponent<UIPanel>();
		clip.clipping = UIDrawCall.Clipping.SoftClip;
		clip.clipRange = new Vector4(0, 0, 300, 400);
		clip.clipSoftness = new Vector2(4, 4);
		gui.listScrollPanel = scrollPanel.AddComponent<UIDraggablePanel>();
		gui.listPanel = Go("listPanel", scrollPanel);
		// Reposition stacks active rows 60 apart: y 0, then -60, then -120.
		gui.listPanel.AddComponent<UIGrid>().cellHeight = 60;
		gui.listItem = listItem;
		// Forward jumps the container to its open position and then sends OnOpenListComplete to
		// root. Reverse moves it to the closed position and sends OnCloseListComplete.
		gui.openListButton = ListButton("openListButton", root, Direction.Forward, "OnOpenListComplete");
		gui.closeListButton = ListButton("closeListButton", root, Direction.Reverse, "OnCloseListComplete");

		gui.darkSettingButton = Button("darkSettingButton", root);
		gui.brightSettingButton = Button("brightSettingButton", root);
		gui.turnButton = Button("turnButton", root);
		gui.backButton = Button("backButton", root);
		gui.Day = new AudioClip { name = "day" };
		gui.Night = new AudioClip { name = "night" };
		gui.AmbientSound = Go("ambientSound", root).AddComponent<AudioSource>();
	}

	/// <summary>
	/// Find searches only root's direct children, so listPanelContainer must already exist there.
	/// </summary>
	static GameObject ListButton(string name, GameObject root, Direction direction, string callWhenFinished)
	{
		UIButtonTween tween = Button(name, root).AddComponent<UIButtonTween>();
		tween.tweenTarget = root.transform.Find("listPanelContainer").gameObject;
		tween.playDirection = direction;
		tween.eventReceiver = root;
		tween.callWhenFinished = callWhenFinished;
		return tween.gameObject;
	}
}
