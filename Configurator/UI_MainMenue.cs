/*
 * Wires the main menu. Start registers the button handlers, rescales backgrounds, localizes labels
 * and hides the tutorial. The touch button loads the 02_01_touch scene and then loads 03_ingamegui
 * additively. The AR button first shows the tutorial, whose continue button does the same with
 * 02_02_ar. The three main-menu buttons do nothing while AppController reports the GUI locked, and
 * each resets the screen orientation to the device orientation before acting.
 */
using UnityEngine;

public class UI_MainMenue : MonoBehaviour {
    public UIButton homeButton;
    public UIButton touchButton;
    public UIButton arButton;

    public GameObject mainMenu;
    public GameObject tutorial;

    public UIButton tutorialContinueButton;
    public UIButton tutorialHomeButton;

    // Use this for initialization
    public void Start() {
        UIEventListener.Get(touchButton.gameObject).onClick += OnTouchButtonTouch;
        UIEventListener.Get(arButton.gameObject).onClick += OnARButtonTouch;
        UIEventListener.Get(homeButton.gameObject).onClick += OnHomeButtonTouch;

        UIEventListener.Get(tutorialContinueButton.gameObject).onClick += OnTutorialContinueButtonTouch;
        UIEventListener.Get(tutorialHomeButton.gameObject).onClick += OnTutorialHomeButtonTouch;

        UIController.RescaleBackgroundsInGuiObject(gameObject);

        TextProvider.LocalizeLabelTexts(gameObject);

        tutorial.SetActiveRecursively(false);
    }

    /// <summary>
    /// Escape steps back: from the tutorial to the main menu, and otherwise to the start scene
    /// after restoring the orientation.
    /// </summary>
    public void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (tutorial.active) {
                tutorial.SetActiveRecursively(false);
                mainMenu.SetActiveRecursively(true);
            }
            else {
                if (Screen.orientation != AppController.Instance.deviceOrienation)
                {
                    Screen.orientation = AppController.Instance.deviceOrienation;
                }

                AppController.Instance.LoadScene("00_start");
            }
        }
    }

    private void OnTouchButtonTouch(GameObject target) {

        if (AppController.Instance.GuiLocked) {
            return;
        }

        if (Screen.orientation != AppController.Instance.deviceOrienation)
        {
            Screen.orientation = AppController.Instance.deviceOrienation;
        }

        AppController.Instance.LoadScene("02_01_touch");

        Application.LoadLevelAdditive("03_ingamegui");
    }

    private void OnHomeButtonTouch(GameObject target) {

        if (AppController.Instance.GuiLocked) {
            return;
        }
        if (Screen.orientation != AppController.Instance.deviceOrienation)
        {
            Screen.orientation = AppController.Instance.deviceOrienation;
        }

        AppController.Instance.LoadScene("00_start");
    }

    private void OnARButtonTouch(GameObject target) {

        if (AppController.Instance.GuiLocked) {
            return;
        }

        if (Screen.orientation != AppController.Instance.deviceOrienation)
        {
            Screen.orientation = AppController.Instance.deviceOrienation;
        }

        tutorial.SetActiveRecursively(true);
        mainMenu.SetActiveRecursively(false);
    }

    /// <summary>
    /// The tutorial buttons skip the GuiLocked check and the orientation reset.
    /// </summary>
    private void OnTutorialContinueButtonTouch(GameObject target) {
        AppController.Instance.LoadScene("02_02_ar");

        Application.LoadLevelAdditive("03_ingamegui");
    }

    private void OnTutorialHomeButtonTouch(GameObject target) {
        AppController.Instance.LoadScene("00_start");
    }
}
