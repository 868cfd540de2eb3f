/*
 * Keeps one controller that lives across scene loads and adapts NGUI assets to the device. On
 * iPadHD and AndroidFullHD it swaps each reference atlas and font for an HD version, and on other
 * devices for an SD one. It can also double the layout of tagged panels and clipped scroll panels.
 * Awake sets the static Instance and loads atlas replacements at once. Fonts are swapped only when
 * LoadDefaultFonts or LoadChineseFonts is called, and the later call wins. Each loader pairs its
 * path arrays by index and stops with a log message if their lengths differ.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIController : MonoBehaviour {
	#region Public fields
	/// <summary>
	/// Parallel arrays: entry i of referenceAtlas is replaced by entry i of atlasSDPath or
	/// atlasHDPath. All names are loaded from Resources/GUI.
	/// </summary>
	public string[] referenceAtlas;
	public string[] atlasSDPath;
	public string[] atlasHDPath;

	/// <summary>
	/// Same index pairing for fonts under Resources/Fonts. The Chinese arrays are alternative SD
	/// and HD targets for the same reference fonts.
	/// </summary>
	public string[] referenceFont;
	public string[] fontSDPath;
	public string[] fontHDPath;
	public string[] chineseFontSDPath;
	public string[] chineseFontHDPath;
	#endregion
	
	#region Static properties
	public static UIController Instance
	{
		get;
		private set;
	}
	
	/// <summary>
	/// Width over height, set in the Awake of the first instance: 1024x768 gives about 1.333.
	/// </summary>
	static float screenAspectRatio;
	#endregion

	#region Static Methods
	/// <summary>
	/// On HD devices, panels tagged ScaledBackground get doubled scale and doubled y. Draggable
	/// panels that contain a grid get a doubled grid scale. If such a panel is soft-clipped, its y,
	/// clip range, clip softness and its parent's tween start and y are doubled too. On every
	/// device, panels tagged StartScreen move to y = -Screen.height/2, and on HD their scale
	/// doubles.
	/// </summary>
	public static void RescaleBackgroundsInGuiObject(GameObject uiRootObject) {
		if(DeviceUtils.GetDevice()==DeviceUtils.Device.AndroidFullHD || DeviceUtils.GetDevice()==DeviceUtils.Device.iPadHD)
		{
			UIPanel[] panels = uiRootObject.GetComponentsInChildren<UIPanel>(true);
			List<UIPanel> uiSpritePanels = new List<UIPanel>(panels.Where(panel => panel.gameObject.CompareTag("ScaledBackground")));
			foreach(UIPanel panel in uiSpritePanels)
			{
				// A y of 120 becomes 240, and a y of 0 is left as it is.
				if(panel.transform.localPosition.y > 0 || panel.transform.localPosition.y < 0) {
					panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, panel.transform.localPosition.y*2.0f, panel.transform.localPosition.z);
				}
				panel.transform.localScale = new Vector3(panel.transform.localScale.x*2.0f, panel.transform.localScale.y*2.0f, panel.transform.localScale.z);
			}
			UIDraggablePanel[] draggables = uiRootObject.GetComponentsInChildren<UIDraggablePanel>(true);
			foreach(UIDraggablePanel draggable in draggables)
			{
				UIPanel panel = draggable.GetComponent<UIPanel>();
				UIGrid grid = draggable.GetComponentInChildren<UIGrid>();
				if(grid!=null) {
					grid.transform.localScale = new Vector3(grid.transform.localScale.x*2.0f, grid.transform.localScale.y*2.0f, grid.transform.localScale.z);
					if(panel != null) {
						if(panel.clipping == UIDrawCall.Clipping.SoftClip) {
							panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, panel.transform.localPosition.y*2.0f, panel.transform.localPosition.z);
							// clipRange holds the centre in x,y and the size in z,w, and all four
							// double: a 400x300 area at (0,50) becomes 800x600 at (0,100).
							panel.clipRange = new Vector4(panel.clipRange.x*2.0f, panel.clipRange.y*2.0f, panel.clipRange.z*2.0f, panel.clipRange.w*2.0f);
							panel.clipSoftness = new Vector2(panel.clipSoftness.x*2.0f, panel.clipSoftness.y*2.0f);
							// Requires the clipped panel to have a parent. Its TweenPosition start
							// y and current y are doubled together so the tween matches the
							// rescaled panel.
							GameObject hotspotObject = panel.transform.parent.gameObject;
							TweenPosition tween = hotspotObject.GetComponent<TweenPosition>();
							if(tween != null) {
								tween.from = new Vector3(tween.from.x, tween.from.y*2.0f, tween.from.z);
								hotspotObject.transform.localPosition = new Vector3(hotspotObject.transform.localPosition.x, hotspotObject.transform.localPosition.y*2.0f, hotspotObject.transform.localPosition.z);
							}
						}
					}
				}
			}
		}
		
		UIPanel[] screenPanels = uiRootObject.GetComponentsInChildren<UIPanel>(true);
		List<UIPanel> uiScreenPanels = new List<UIPanel>(screenPanels.Where(panel => panel.gameObject.CompareTag("StartScreen")));
		foreach(UIPanel screenPanel in uiScreenPanels)
		{
			// Unary minus applies before the integer division, which truncates toward zero: a
			// height of 768 gives -384 and a height of 1025 gives -512.
			screenPanel.transform.localPosition = new Vector3(screenPanel.transform.localPosition.x, -Screen.height/2, screenPanel.transform.localPosition.z);
			if(DeviceUtils.GetDevice()==DeviceUtils.Device.AndroidFullHD || DeviceUtils.GetDevice()==DeviceUtils.Device.iPadHD)
			{
				screenPanel.transform.localScale = new Vector3(screenPanel.transform.localScale.x*2.0f, screenPanel.transform.localScale.y*2.0f, screenPanel.transform.localScale.z);
			}
		}
	}
	#endregion

	#region MonoBehaviour methods
	public void Awake() {
		// A second instance destroys its own GameObject, so the atlases are loaded only once and
		// Instance keeps pointing at the first one.
		if(Instance!=null)
		{
			Destroy(gameObject);
		}
		else
		{
			Instance = this;
			// Passing the component keeps its whole GameObject alive across scene loads.
			DontDestroyOnLoad(this);
			LoadAtlasTextures();
			screenAspectRatio = (float)Screen.width / Screen.height;
		}
	}
	#endregion
	
	#region Other public methods
	public void LoadDefaultFonts() {
		// Mismatched lengths leave every font unchanged instead of indexing past the end of a
		// shorter array.
		if(referenceFont.Length != fontSDPath.Length || referenceFont.Length != fontHDPath.Length)
		{
			Debug.Log("Fehler in der Default Font-Zuordnung");
			return;
		}
		
		for(int i = 0; i<referenceFont.Length; i++)
		{
			// The cast uses as, so a missing resource yields null and the next GetComponent call
			// throws.
			GameObject normFontAtlas = Resources.Load("Fonts/"+referenceFont[i]) as GameObject;
			UIFont normFont = normFontAtlas.GetComponent<UIFont>();
			
			// Setting replacement redirects every widget that uses the reference font, so widgets
			// need no change of their own.
			if(DeviceUtils.GetDevice()==DeviceUtils.Device.iPadHD || DeviceUtils.GetDevice()==DeviceUtils.Device.AndroidFullHD)
			{
				GameObject hdFontObject = Resources.Load("Fonts/"+fontHDPath[i]) as GameObject;
				normFont.replacement = hdFontObject.GetComponent<UIFont>();
			}
			else
			{
				GameObject sdFontObject = Resources.Load("Fonts/"+fontSDPath[i]) as GameObject;
				normFont.replacement = sdFontObject.GetComponent<UIFont>();
			}
		}
	}
	
	public void LoadChineseFonts() {
		// Targets the same reference fonts as LoadDefaultFonts, so whichever of the two runs last
		// decides the fonts in use.
		if(referenceFont.Length != chineseFontSDPath.Length || referenceFont.Length != chineseFontHDPath.Length)
		{
			Debug.Log("Fehler in der Chinese Font-Zuordnung");
			return;
		}
		
		for(int i = 0; i<referenceFont.Length; i++)
		{
			GameObject normFontAtlas = Resources.Load("Fonts/"+referenceFont[i]) as GameObject;
			UIFont normFont = normFontAtlas.GetComponent<UIFont>();
			
			if(DeviceUtils.GetDevice()==DeviceUtils.Device.iPadHD || DeviceUtils.GetDevice()==DeviceUtils.Device.AndroidFullHD)
			{
				GameObject chineseFontObject = Resources.Load("Fonts/"+chineseFontHDPath[i]) as GameObject;
				normFont.replacement = chineseFontObject.GetComponent<UIFont>();
			}
			else
			{
				GameObject chineseFontObject = Resources.Load("Fonts/"+chineseFontSDPath[i]) as GameObject;
				normFont.replacement = chineseFontObject.GetComponent<UIFont>();
			}
		}
	}
	#endregion
	#region NGUI Texture Loading
	void LoadAtlasTextures() {
		if(referenceAtlas.Length != atlasHDPath.Length || referenceAtlas.Length != atlasSDPath.Length)
		{
			Debug.Log("Fehler in der Atlas-Zuordnung");
			return;
		}
		
		for(int i = 0; i<referenceAtlas.Length; i++)
		{
			// Atlases load from Resources/GUI, while fonts load from Resources/Fonts.
			GameObject normAtlasObject = Resources.Load("GUI/"+referenceAtlas[i]) as GameObject;
			UIAtlas normAtlas = normAtlasObject.GetComponent<UIAtlas>();
			
			if(DeviceUtils.GetDevice()==DeviceUtils.Device.iPadHD || DeviceUtils.GetDevice()==DeviceUtils.Device.AndroidFullHD)
			{
				GameObject hdAtlasObject = Resources.Load("GUI/"+atlasHDPath[i]) as GameObject;
				normAtlas.replacement = hdAtlasObject.GetComponent<UIAtlas>();
			}
			else
			{
				GameObject sdAtlasObject = Resources.Load("GUI/"+atlasSDPath[i]) as GameObject;
				normAtlas.replacement = sdAtlasObject.GetComponent<UIAtlas>();
			}
		}
	}
	#endregion
}
