/*
 * A language selection window. Each time it is enabled, it wires every active language button and
 * checks the one for the current language; a touch sets that language and closes the window
 * through the base class.
 */
using UnityEngine;

public class UI_Options : UI_Window {

    public override void OnEnable() {
        base.OnEnable();

        LangButton[] langButtons = gameObject.GetComponentsInChildren<LangButton>();
        foreach (LangButton button in langButtons) {
            UIEventListener.Get(button.gameObject).onClick += OnLangButtonTouch;
            if (button.language == TextProvider.Instance.CurrentLanguage) {
                button.GetComponent<UICheckbox>().isChecked = true;
            }
        }
    }

    private void OnLangButtonTouch(GameObject target) {
        LangButton langButton = target.GetComponent<LangButton>();
        TextProvider.Instance.CurrentLanguage = langButton.language;

        OnCloseButtonTouch(null);
    }
}
