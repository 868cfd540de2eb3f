/*
 * A base for modal windows: Awake wires the close button, enabling localizes the labels and shows
 * the overlay, and closing unlocks the GUI and deactivates the window, which hides the overlay
 * through OnDisable.
 */
using UnityEngine;

public class UI_Window : MonoBehaviour {
    public GameObject backgroundOverlay;
    public GameObject closeButton;

    public virtual void Awake() {
        UIEventListener.Get(closeButton).onClick += OnCloseButtonTouch;
    }

    public virtual void OnEnable() {
        TextProvider.LocalizeLabelTexts(gameObject);
        backgroundOverlay.SetActiveRecursively(true);
    }

    public void OnDisable() {
        backgroundOverlay.SetActiveRecursively(false);
    }

    protected void OnCloseButtonTouch(GameObject target) {
        AppController.Instance.GuiLocked = false;
        gameObject.SetActiveRecursively(false);
    }
}
