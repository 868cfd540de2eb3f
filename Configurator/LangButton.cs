/*
 * Holds only the SystemLanguage value set for this button in the inspector.
 */
using UnityEngine;

public class LangButton : MonoBehaviour {
	public SystemLanguage language;
}
