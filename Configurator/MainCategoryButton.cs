/*
 * Colours a category label by its checkbox state: the button's default colour when unchecked, and
 * the checkmark's colour at full opacity when checked.
 */
using UnityEngine;

public class MainCategoryButton : MonoBehaviour {
	#region Private fields
	UICheckbox checkbox;
	#endregion
	
	#region Public properties
	public UILabel label;
	public UISlicedSprite background;
	public UISprite checkmark;
	#endregion
	
	#region MonoBehaviour events
	public void Awake()
	{
		// Stores the label's starting colour as the button default, so unchecking can restore it.
		checkbox = GetComponent<UICheckbox>();
		UIButton button = checkbox.GetComponent<UIButton>();
		button.defaultColor = label.color;
	}
	
	void OnCategoryButtonChanged()
	{
		if(!checkbox.isChecked)
		{
			UIButton button = checkbox.GetComponent<UIButton>();
			label.color = button.defaultColor;
			return;
		}
		else
		{
			Color textColor = checkmark.color;
			// Alpha is forced to 1 so a faded checkmark still gives a fully opaque label.
			textColor.a = 1;
			label.color = textColor;
			return;
		}
	}
	#endregion
}
