using UnityEngine;
using System.Collections.Generic;

public class TextProvider : MonoBehaviour {
	#region Private fields
	Dictionary<string, string[]> texts;
	string[] languages;
	/// <summary>
	/// German until CurrentLanguage is set.
	/// </summary>
	SystemLanguage currentLanguage = SystemLanguage.German;
	#endregion

	#region Static properties
	public static TextProvider Instance
	{
		get;
		private set;
	}
	#endregion

	#region Public properties
	public SystemLanguage CurrentLanguage
	{
		get { return currentLanguage; }
		set
		{
			currentLanguage = value;
			ApplyLanguage();
		}
	}
	#endregion

	#region MonoBehaviour methods
	/// <summary>
	/// Texts load in Awake, so lookups made in any Start find them.
	/// </summary>
	public void Awake() {
		if(Instance!=null)
		{
			Destroy(gameObject);
		}
		else
		{
			Instance = this;
			DontDestroyOnLoad(this);
			LoadTexts();
		}
	}

	public void Start() {
		// Done in Start because it needs UIController.Instance, which that object sets in its
		// Awake.
		ApplyLanguage();
	}
	#endregion

	#region Static methods
	public static string GetTextById(string id) {
		string[] row;
		// The language's enum name, e.g. "German", must be a cell of the header row.
		int column = System.Array.IndexOf(Instance.languages, Instance.currentLanguage.ToString());
		// Unknown ids, and rows too short for the column, give an empty string.
		if(!Instance.texts.TryGetValue(id, out row) || column >= row.Length)
		{
			return string.Empty;
		}
		return row[column];
	}

	public static void LocalizeLabelTexts(GameObject uiRootObject) {
		foreach(UILabel label in uiRootObject.GetComponentsInChildren<UILabel>(true))
		{
			Localize(label);
		}
	}

	static void Localize(UILabel label) {
		if(!string.IsNullOrEmpty(label.id))
		{
			label.text = GetTextById(label.id);
		}
	}
	#endregion

	#region Other methods
	// Texts.txt: a row per id, a column per language, tab-separated; the first row names the languages.
	void LoadTexts() {
		TextAsset textAsset = Resources.Load("Texts") as TextAsset;
		texts = new Dictionary<string, string[]>();
		foreach(string line in textAsset.text.Split('\n'))
		{
			string[] row = line.TrimEnd('\r').Split('\t');
			// A later line with the same first cell replaces the earlier one.
			texts[row[0]] = row;
		}
		// The header row must begin with "id"; its cell positions give each language's column.
		languages = texts["id"];
	}

	void ApplyLanguage() {
		if(currentLanguage == SystemLanguage.Chinese)
		{
			UIController.Instance.LoadChineseFonts();
		}
		else
		{
			UIController.Instance.LoadDefaultFonts();
		}

		// Inactive labels are found too, so hidden panels are also localized.
		foreach(UILabel label in Resources.FindObjectsOfTypeAll(typeof(UILabel)))
		{
			Localize(label);
		}
	}
	#endregion
}
