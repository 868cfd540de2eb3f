/*
 * Stores a product id on a list entry and sets the entry's button sprite. It then points the three
 * description labels at localisation keys built from the id and localises them again.
 */
using UnityEngine;

public class ListItem : MonoBehaviour
{
	#region Public properties
	public string Id
	{
		get;
		set;
	}
	public GameObject removeButton;
	public GameObject itemButton;
	
	public UILabel descriptionLabelPart1;
	public UILabel descriptionLabelPart2;
	public UILabel descriptionLabelPart3;
	#endregion

	#region Public methods
	public void Init(string productId, string spriteName)
	{
		Id = productId;
		UISlicedSprite sprite = itemButton.GetComponentInChildren<UISlicedSprite>();
		sprite.spriteName = spriteName;
		
		UpdateText();
	}
	
	public void UpdateText()
	{
		// For id "abc" the keys run from #GUI_LABEL_PRODUCT_ABC_01 to _03. Id must be set first,
		// as Init does, or ToUpper throws on null.
		string textKey = "#GUI_LABEL_PRODUCT_" + Id.ToUpper();
		descriptionLabelPart1.id = textKey + "_01";
		descriptionLabelPart2.id = textKey + "_02";
		descriptionLabelPart3.id = textKey + "_03";
		
		TextProvider.LocalizeLabelTexts(gameObject);
	}
	#endregion
}
