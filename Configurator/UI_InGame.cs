/*
 * Drives the in-game configurator overlay. Four category checkboxes each open a sub-panel of
 * product or color buttons. Checking a product button adds an entry to a scrollable list under
 * listPanel and switches the matching part on the car, and unchecking removes both. Awake creates
 * both dictionaries before Init runs, because Init fills buttonDict and then calls AddListItem,
 * which reads buttonDict by product id. openedSubPanel tracks the visible sub-panel. The back
 * button removes the handlers Init and Awake added and loads the start scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_InGame : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so the last UI_InGame to wake replaces any earlier one.
    /// </summary>
    public static UI_InGame Instance { get; private set; }

    public GameObject openListButton;
    public GameObject closeListButton;
    public GameObject darkSettingButton;
    public GameObject brightSettingButton;

    public GameObject listPanelContainer;
    public UIDraggablePanel listScrollPanel;
    public GameObject listPanel;
    public GameObject listItem;

    public GameObject categorySportButton;
    public GameObject categoryCargoButton;
    public  GameObject categoryExterieurButton;
    public GameObject categoryColorButton;

    public GameObject subCategorySportPanel;
    public GameObject subCategoryCargoPanel;
    public GameObject subCategoryExterieurPanel;
    public GameObject subCategoryColorPanel;

    public GameObject backButton;

    public GameObject turnButton;

    public Product currentExterieurProduct;

    public GameObject[] closeSubPanelButton;

	public AudioClip Day;
	public AudioClip Night;

	public AudioSource AmbientSound;

    /// <summary>
    /// Local y of listPanelContainer for the open and the closed list. OpenList and CloseList
    /// change only y and keep x and z, so with the defaults the container jumps between y 80 and y
    /// -340.
    /// </summary>
    public float posOpenList = 80f;
    public float posCloseList = -340f;

    /// <summary>
    /// The sub-panel ShowPanel last activated. CloseSubCategoryPanel hides it but keeps the
    /// reference, while each category handler clears it when its own box is unchecked.
    /// </summary>
    private GameObject openedSubPanel;
    /// <summary>
    /// Product buttons of the sport, cargo and exterieur panels, keyed by Product.Id. It is filled
    /// once in Init, and Add throws if two buttons share an Id.
    /// </summary>
    private Dictionary<string, Product> buttonDict;
    /// <summary>
    /// Maps each product id now shown in the list to its instantiated entry, which keeps
    /// AddListItem from creating a second entry for the same id.
    /// </summary>
    private Dictionary<string, GameObject> productListDict;
    /// <summary>
    /// The four main category checkboxes in the order Init adds them, used only for recoloring.
    /// </summary>
    private List<UICheckbox> mainCategoryButtons;

    private bool isEnabled = true;
    /// <summary>
    /// Switches every collider under this object except the back button's, so the UI stops taking
    /// touches while the back button keeps working. Setting the current value again returns at
    /// once.
    /// </summary>
    public bool Enabled {
        get {
            return isEnabled;
        }
        set {
            if (value == isEnabled) {
                return;
            }
            isEnabled = value;

            Collider[] colliders = gameObject.GetComponentsInChildren<Collider>();
            foreach (Collider c in colliders) {
                if (!c.gameObject.Equals(backButton))
                {
                    c.enabled = isEnabled;
                }
                // In the 02_02_ar scene the day and night buttons stay without colliders even when
                // Enabled becomes true, because this check runs after the general toggle.
                if (Application.loadedLevelName.Equals("02_02_ar")) {
                    if (c.gameObject.Equals(brightSettingButton) || c.gameObject.Equals(darkSettingButton)) c.enabled = false;
                }

            }
        }
    }

    void OnMouseUpAsButton() {
        Debug.Log("UI_InGame::OnMouseUpAsButton");
    }

    public void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            AppController.Instance.LoadScene("00_start");
        }
    }

    /// <summary>
    /// Repositions the list grid every frame. Outside 02_02_ar, it keeps the day and night buttons
    /// untouchable while Environment reports a setting change still running; with no Environment
    /// instance, both buttons are touchable.
    /// </summary>
    public void LateUpdate() {
        UIGrid grid = listPanel.GetComponent<UIGrid>();
        grid.Reposition();

        if (!Application.loadedLevelName.Equals("02_02_ar"))
        {
            if (Environment.Instance && !Environment.Instance.SettingChangeDone())
            {
                darkSettingButton.collider.enabled = false;
                brightSettingButton.collider.enabled = false;
            }
            else
            {
                darkSettingButton.collider.enabled = true;
                brightSettingButton.collider.enabled = true;
            }
        }
    }

    public void Awake() {
        Instance = this;

        TextProvider.LocalizeLabelTexts(gameObject);
        buttonDict = new Dictionary<string, Product>();
        productListDict = new Dictionary<string, GameObject>();

        // Init must run after the dictionaries exist, since it adds to buttonDict and calls
        // AddListItem.
        Init();



        // Outside 02_02_ar the turn button is hidden. Inside it the whole UI starts disabled and
        // both setting buttons are hidden; isEnabled starts true, so the setter does run here.
        if (!Application.loadedLevelName.Equals("02_02_ar")) {
            turnButton.SetActiveRecursively(false);

        }
        else {
            Enabled = false;
            darkSettingButton.SetActiveRecursively(false);
            brightSettingButton.SetActiveRecursively(false);
        }

        UIEventListener.Get(backButton).onClick += OnBackButtonTouch;

        UIController.RescaleBackgroundsInGuiObject(gameObject);

        // Starts with the Night clip, matching Init leaving only the bright button visible, so the
        // first press of that button switches to Day.
        AmbientSound.clip = Night;
        AmbientSound.Play();

    }

    /// <summary>
    /// Recolors the main category buttons and the sub-panel close buttons. A checked category keeps
    /// its label color, while sprites and the button default color change on every button. For the
    /// close buttons, the first sliced sprite is looked up including inactive children, so hidden
    /// sprites are recolored too.
    /// </summary>
    public void ColorMainButton(Color color)
    {
        foreach (UICheckbox checkbox in mainCategoryButtons)
        {
            if (!checkbox.isChecked)
            {
                UILabel label = checkbox.GetComponentInChildren<UILabel>();
                label.color = color;
            }

            UISlicedSprite sprite = checkbox.GetComponentInChildren<UISlicedSprite>();
            sprite.color = color;

            UIButton button = checkbox.GetComponent<UIButton>();
            button.defaultColor = color;
        }

        for(int i = 0; i < closeSubPanelButton.Length; i++){
            UIButton button = closeSubPanelButton[i].GetComponent<UIButton>();
            button.defaultColor = color;

            UISlicedSprite sprite = closeSubPanelButton[i].GetComponentsInChildren<UISlicedSprite>(true)[0];
            sprite.color = color;
        }
    }

    /// <summary>
    /// Hides whichever sub-panel is open and unchecks all four category boxes, returning the
    /// category bar to its idle state. Many handlers below end with this call.
    /// </summary>
    public void CloseSubCategoryPanel() {
        if (openedSubPanel != null) {
            HidePanel(openedSubPanel);
        }

        categorySportButton.GetComponent<UICheckbox>().isChecked = false;
        categoryCargoButton.GetComponent<UICheckbox>().isChecked = false;
        categoryExterieurButton.GetComponent<UICheckbox>().isChecked = false;
        categoryColorButton.GetComponent<UICheckbox>().isChecked = false;

    }

    private void OpenList() {
        Vector3 pos = listPanelContainer.transform.localPosition;
        listPanelContainer.transform.localPosition = new Vector3(pos.x, posOpenList, pos.z);
    }

    private void CloseList() {
        Vector3 pos = listPanelContainer.transform.localPosition;
        listPanelContainer.transform.localPosition = new Vector3(pos.x, posCloseList, pos.z);
    }

    /// <summary>
    /// Hides the previously opened sub-panel first, so only one sub-panel opened through this path
    /// is active at a time.
    /// </summary>
    private void ShowPanel(GameObject panel) {
        if (openedSubPanel != null) {
            HidePanel(openedSubPanel);
        }
        panel.SetActiveRecursively(true);
        openedSubPanel = panel;
    }

    private void HidePanel(GameObject panel) {
        panel.SetActiveRecursively(false);
    }

    /// <summary>
    /// Creates a list entry for a product id from the listItem prefab under listPanel, unless one
    /// already exists. The id must be a key of buttonDict, since the entry's sprite is the first
    /// sliced sprite, inactive ones included, of that product's button. startup suppresses the car
    /// highlight, and hasRemoveIcon false hides the remove button instead of wiring it.
    /// </summary>
    private void AddListItem(string id, bool startup, bool hasRemoveIcon = true) {
        if (!productListDict.ContainsKey(id)) {
            // create item
            GameObject newGo = NGUITools.AddChild(listPanel, listItem);
            newGo.name = id;
            productListDict.Add(id, newGo);

            // read info from product and set attributes on item
            GameObject go = buttonDict[id].gameObject;
            string spriteName = go.GetComponentsInChildren<UISlicedSprite>(true)[0].spriteName;

            ListItem newListItem = newGo.GetComponent<ListItem>();
            newListItem.Init(id, spriteName);

            UIEventListener.Get(newListItem.gameObject).onDrag += OnListItemDrag;
            UIEventListener.Get(newListItem.gameObject).onPress += OnListItemPress;

            UIEventListener.Get(newListItem.itemButton).onClick += OnHighlightListItemTouch;
            if (hasRemoveIcon){
                UIEventListener.Get(newListItem.removeButton).onClick += OnRemoveListItemTouch;
            }else{
                newListItem.removeButton.SetActiveRecursively(false);
            }

            if (Car.Instance != null) {
                Car.Instance.SetProductActive(id, true);
                if (!startup) {
                    Car.Instance.HighlightProduct(id);
                }
            }

            // openListButton is active after the list was closed, so a new entry gets its
            // colliders disabled, matching what OnCloseListComplete does for the existing entries.
            if (openListButton.active)
            {
                Collider[] colliders = newGo.GetComponentsInChildren<Collider>();
                foreach (Collider c in colliders)
                {
                    c.enabled = false;
                }
            }

            UpdateList();
        }
    }

    /// <summary>
    /// Destroys the entry of a listed id at once and switches that product off on the car. Ids not
    /// in the list are ignored, so a repeated removal has no effect.
    /// </summary>
    private void RemoveListItem(string id) {
        if (productListDict.ContainsKey(id)) {
            GameObject go = productListDict[id];
            productListDict.Remove(id);
            NGUITools.DestroyImmediate(go);

            if (Car.Instance != null) {
                Car.Instance.SetProductActive(id, false);
            }
            UpdateList();
        }
    }

    #region event handling

    /// <summary>
    /// Each category checkbox handler works the same way: checked shows the category's sub-panel
    /// and replaces any open one, unchecked hides it and clears openedSubPanel.
    /// </summary>
    private void OnCategorySportButtonTouch(GameObject target) {
        UICheckbox checkbox = target.GetComponent<UICheckbox>();
        if (checkbox.isChecked) {
            ShowPanel(subCategorySportPanel);
        } else {
            HidePanel(subCategorySportPanel);
            openedSubPanel = null;
        }
    }

    /// <summary>
    /// Sport products have no dependencies, so the checkbox state alone decides whether the item is
    /// added or removed.
    /// </summary>
    private void OnSubSportButtonTouch(GameObject target) {
        Product product = target.GetComponent<Product>();
        UICheckbox checkbox = target.GetComponent<UICheckbox>();
        if (checkbox.isChecked) {
            AddListItem(product.Id, false);
        } else {
            RemoveListItem(product.Id);
        }
    }

    private void OnCategoryCargoButtonTouch(GameObject target) {
        UICheckbox checkbox = target.GetComponent<UICheckbox>();
        if (checkbox.isChecked) {
            ShowPanel(subCategoryCargoPanel);
        } else {
            HidePanel(subCategoryCargoPanel);
            openedSubPanel = null;
        }
    }

    /// <summary>
    /// Cargo products can name a dependingProductId. Checking one also checks and lists that
    /// product, and unchecks and removes every other product naming the same id. For example, if A
    /// and B both depend on R and B is listed, checking A lists A and R and drops B. Unchecking a
    /// product removes it and each product that names it, one level deep.
    /// </summary>
    private void OnSubCargoButtonTouch(GameObject target) {
        Product product = target.GetComponent<Product>();
        UICheckbox checkbox = target.GetComponent<UICheckbox>();
        if (checkbox.isChecked) {
            AddListItem(product.Id, false);

            // check for dependencies
            if (product.dependingProductId != null && product.dependingProductId != string.Empty) {
                // The required product is checked and listed only if it has a button in one of the
                // registered panels; the other dependants below are dropped either way.
                if (buttonDict.ContainsKey(product.dependingProductId)) {
                    GameObject go = buttonDict[product.dependingProductId].gameObject;
                    UICheckbox dependentCheckbox = go.GetComponent<UICheckbox>();
                    dependentCheckbox.isChecked = true;
                    AddListItem(product.dependingProductId, false);
                }

                List<string> list = GetReferences(product.dependingProductId);
                for (int i = 0; i < list.Count; i++) {
                    // Skips the product just checked, which also names this dependency.
                    if (!product.Id.Equals(list[i])) {
                        // Ids from GetReferences come from buttonDict, so this lookup cannot miss.
                        GameObject go = buttonDict[list[i]].gameObject;
                        UICheckbox dependentCheckbox = go.GetComponent<UICheckbox>();
                        dependentCheckbox.isChecked = false;
                        RemoveListItem(list[i]);
                    }
                }
                
            }
        } else {
            RemoveListItem(product.Id);

            // check for dependencies
            List<string> list = GetReferences(product.Id);
            for (int i = 0; i < list.Count; i++) {
                GameObject go = buttonDict[list[i]].gameObject;
                UICheckbox dependentCheckbox = go.GetComponent<UICheckbox>();
                dependentCheckbox.isChecked = false;
                RemoveListItem(list[i]);
            }
        }
    }

    private void OnCategoryExterieurButtonTouch(GameObject target) {
        UICheckbox checkbox = target.GetComponent<UICheckbox>();
        if (checkbox.isChecked) {
            ShowPanel(subCategoryExterieurPanel);
        } else {
            HidePanel(subCategoryExterieurPanel);
            openedSubPanel = null;
        }
    }

    /// <summary>
    /// Exterieur items are listed without a remove icon and replace each other: the new product's
    /// entry is added before the previous one's entry is removed. Unchecking does nothing but
    /// refresh the list.
    /// </summary>
    private void OnSubExterieurButtonTouch(GameObject target) {
        Product product = target.GetComponent<Product>();
        UICheckbox checkbox = target.GetComponent<UICheckbox>();
        if (checkbox.isChecked) {
            AddListItem(product.Id, false, false);

            if (currentExterieurProduct != null && currentExterieurProduct != product) {
                RemoveListItem(currentExterieurProduct.Id);
            }
            currentExterieurProduct = product;
        }

        UpdateList();
    }

    private void OnCategoryColorButtonTouch(GameObject target) {
        UICheckbox checkbox = target.GetComponent<UICheckbox>();
        if (checkbox.isChecked) {
            ShowPanel(subCategoryColorPanel);
        } else {
            HidePanel(subCategoryColorPanel);
            openedSubPanel = null;
        }
    }

    /// <summary>
    /// Applies the chosen color and shininess to the car only when the checkbox ends up checked;
    /// unchecking changes nothing.
    /// </summary>
    private void OnSubColorButtonTouch(GameObject target) {
        UICheckbox button = target.GetComponent<UICheckbox>();
        if (button.isChecked) {
            CarColor carColor = button.GetComponent<CarColor>();

            if (Car.Instance != null) {
                Car.Instance.SetColor(carColor.color, carColor.shininess);
            }
        } 
    }

    private void OnCategoryCloseButtonTouch(GameObject target) {
        CloseSubCategoryPanel();
    }

    /// <summary>
    /// Only swaps which list button is visible. The list entries' colliders are not touched here;
    /// OnCloseListComplete and OnOpenListComplete handle them.
    /// </summary>
    private void OnCloseListButtonTouch(GameObject target) {
        openListButton.SetActiveRecursively(true);
        closeListButton.SetActiveRecursively(false);
        
        UpdateList();
    }

    private void OnOpenListButtonTouch(GameObject target) {
        openListButton.SetActiveRecursively(false);
        closeListButton.SetActiveRecursively(true);

        UpdateList();
        CloseSubCategoryPanel();
    }

    /// <summary>
    /// Disables every collider in the list so a closed list takes no touches. OnOpenListComplete
    /// turns them all back on and also closes any open sub-panel.
    /// </summary>
    public void OnCloseListComplete() {
        Collider[] colliders = listPanel.GetComponentsInChildren<Collider>();
        foreach (Collider c in colliders) {
            c.enabled = false;
        }
    }

    public void OnOpenListComplete() {
        Collider[] colliders = listPanel.GetComponentsInChildren<Collider>();
        foreach (Collider c in colliders) {
            c.enabled = true;
        }

        CloseSubCategoryPanel();
    }

    /// <summary>
    /// The day and night handlers switch Environment, show the opposite button so only one of the
    /// two is visible, and play the matching ambient clip.
    /// </summary>
    private void OnBrightSettingButtonTouch(GameObject target) {
        Environment.Instance.SetSetting(Setting.Day);

        darkSettingButton.SetActiveRecursively(true);
        brightSettingButton.SetActiveRecursively(false);

		AmbientSound.clip = Day;
		AmbientSound.Play();

        CloseSubCategoryPanel();
    }

    private void OnDarkSettingButtonTouch(GameObject target) {
        Environment.Instance.SetSetting(Setting.Night);

        darkSettingButton.SetActiveRecursively(false);
        brightSettingButton.SetActiveRecursively(true);

		AmbientSound.clip = Night;
		AmbientSound.Play();

        CloseSubCategoryPanel();
    }

    /// <summary>
    /// The target is the remove button, and its parent carries the ListItem. Ids containing "wheel"
    /// cannot be removed this way. Otherwise the entry goes, its product button is unchecked, and
    /// every product depending on it is unchecked and removed too, as when a cargo button is
    /// unchecked.
    /// </summary>
    private void OnRemoveListItemTouch(GameObject target) {
        ListItem listItem = target.transform.parent.gameObject.GetComponent<ListItem>();

        if (listItem.Id.Contains("wheel")) {
            return;
        }

        RemoveListItem(listItem.Id);

        UICheckbox checkbox = buttonDict[listItem.Id].gameObject.GetComponent<UICheckbox>();
        checkbox.isChecked = false;

        List<string> list = GetReferences(listItem.Id);
        for (int i = 0; i < list.Count; i++) {
            GameObject go = buttonDict[list[i]].gameObject;
            UICheckbox dependentCheckbox = go.GetComponent<UICheckbox>();
            dependentCheckbox.isChecked = false;
            RemoveListItem(list[i]);
        }

        CloseSubCategoryPanel();
    }

    private void OnListItemTouch(GameObject target) {
        CloseSubCategoryPanel();
    }

    /// <summary>
    /// Dragging or pressing a list entry closes the open sub-panel.
    /// </summary>
    private void OnListItemDrag(GameObject target, Vector2 pos) {
        CloseSubCategoryPanel();
    }

    private void OnListItemPress(GameObject target, bool state) {
        CloseSubCategoryPanel();
    }

    /// <summary>
    /// The touched item button's parent carries the ListItem whose id gets highlighted on the car.
    /// </summary>
    private void OnHighlightListItemTouch(GameObject target) {
        if (Car.Instance != null) {
            ListItem listItem = target.transform.parent.gameObject.GetComponent<ListItem>();
            Car.Instance.HighlightProduct(listItem.Id);
        }

        CloseSubCategoryPanel();
    }

    /// <summary>
    /// Loads the start scene, then removes the handlers Init registered on buttons and panels, plus
    /// the one Awake put on the back button itself.
    /// </summary>
    private void OnBackButtonTouch(GameObject target) {
        if (AppController.Instance != null) {
            AppController.Instance.LoadScene("00_start");	
        }

        UIEventListener.Get(categorySportButton).onClick -= OnCategorySportButtonTouch;
        UIEventListener.Get(categoryCargoButton).onClick -= OnCategoryCargoButtonTouch;
        UIEventListener.Get(categoryExterieurButton).onClick -= OnCategoryExterieurButtonTouch;
        UIEventListener.Get(categoryColorButton).onClick -= OnCategoryColorButtonTouch;

        CloseSubCategoryPanel();

        for(int i = 0; i < closeSubPanelButton.Length; i++){
            UIEventListener.Get(closeSubPanelButton[i]).onClick -= OnCategoryCloseButtonTouch;
        }

        // unregister the sport sub category
        Product[] childSportProducts = subCategorySportPanel.GetComponentsInChildren<Product>(true);
        for (int i = 0; i < childSportProducts.Length; i++) {
            UIEventListener.Get(childSportProducts[i].gameObject).onClick -= OnSubSportButtonTouch;
        }

        // unregister the cargo sub category
        Product[] childCargoProducts = subCategoryCargoPanel.GetComponentsInChildren<Product>(true);
        for (int i = 0; i < childCargoProducts.Length; i++) {
            GameObject go = childCargoProducts[i].gameObject;
            UIEventListener.Get(go).onClick -= OnSubCargoButtonTouch;
        }

        // unregister the exterieur sub category
        Product[] childExterieurProducts = subCategoryExterieurPanel.GetComponentsInChildren<Product>(true);
        for (int i = 0; i < childExterieurProducts.Length; i++) {
            UIEventListener.Get(childExterieurProducts[i].gameObject).onClick -= OnSubExterieurButtonTouch;
        }

        // unregister the color sub category
        CarColor[] childColorProducts = subCategoryColorPanel.GetComponentsInChildren<CarColor>(true);
        for (int i = 0; i < childColorProducts.Length; i++) {
            UIEventListener.Get(childColorProducts[i].gameObject).onClick -= OnSubColorButtonTouch;
        }

        // list stuff
        UIEventListener.Get(brightSettingButton).onClick -= OnBrightSettingButtonTouch;
        UIEventListener.Get(darkSettingButton).onClick -= OnDarkSettingButtonTouch;
        UIEventListener.Get(openListButton).onClick -= OnOpenListButtonTouch;
        UIEventListener.Get(closeListButton).onClick -= OnCloseListButtonTouch;
        UIEventListener.Get(backButton).onClick -= OnBackButtonTouch;

        UIEventListener.Get(turnButton).onClick -= OnTurnButtonTouch;
    }

    private void OnTurnButtonTouch(GameObject target) {
        if (Car.Instance != null) {
            Car.Instance.Turn();
        }

        CloseSubCategoryPanel();
    }

    #endregion event handling

    /// <summary>
    /// A linear scan that returns the ids of all registered products whose dependingProductId
    /// equals id, and an empty list when none do. It finds only direct dependants.
    /// </summary>
    private List<string> GetReferences(string id) {
        List<string> list = new List<string>();

        foreach (KeyValuePair<string, Product> kvp in buttonDict) {
            // is depending on this one
            if (id.Equals(kvp.Value.dependingProductId)) {
                list.Add(kvp.Value.Id);
            }
        }

        return list;
    }

    /// <summary>
    /// Called after each list change so the grid closes gaps and the scroll view returns to its
    /// start.
    /// </summary>
    private void UpdateList() {
        UIGrid grid = listPanel.GetComponent<UIGrid>();
        grid.Reposition();
        listScrollPanel.ResetPosition();
    }

    /// <summary>
    /// Wires every button and registers the products in buttonDict. The exterieur products must be
    /// registered before AddListItem(currentExterieurProduct.Id, true, false) runs, since that
    /// lookup needs them. currentExterieurProduct must already be assigned, and its entry starts
    /// listed with no highlight and no remove icon.
    /// </summary>
    private void Init() {
        mainCategoryButtons = new List<UICheckbox>();
        mainCategoryButtons.Add(categorySportButton.GetComponent<UICheckbox>());
        mainCategoryButtons.Add(categoryCargoButton.GetComponent<UICheckbox>());
        mainCategoryButtons.Add(categoryExterieurButton.GetComponent<UICheckbox>());
        mainCategoryButtons.Add(categoryColorButton.GetComponent<UICheckbox>());

        UIEventListener.Get(categorySportButton).onClick += OnCategorySportButtonTouch;
        UIEventListener.Get(categoryCargoButton).onClick += OnCategoryCargoButtonTouch;
        UIEventListener.Get(categoryExterieurButton).onClick += OnCategoryExterieurButtonTouch;
        UIEventListener.Get(categoryColorButton).onClick += OnCategoryColorButtonTouch;

        for(int i = 0; i < closeSubPanelButton.Length; i++){
            UIEventListener.Get(closeSubPanelButton[i]).onClick += OnCategoryCloseButtonTouch;
        }

        // register the sport sub category
        Product[] childSportProducts = subCategorySportPanel.GetComponentsInChildren<Product>(true);
        for (int i = 0; i < childSportProducts.Length; i++) {
            GameObject go = childSportProducts[i].gameObject;

            Product product = go.GetComponent<Product>();
            buttonDict.Add(product.Id, product);

            UIEventListener.Get(childSportProducts[i].gameObject).onClick += OnSubSportButtonTouch;
        }

        // register the cargo sub category
        Product[] childCargoProducts = subCategoryCargoPanel.GetComponentsInChildren<Product>(true);
        for (int i = 0; i < childCargoProducts.Length; i++) {
            GameObject go = childCargoProducts[i].gameObject;

            Product product = go.GetComponent<Product>();
            buttonDict.Add(product.Id, product);

            UIEventListener.Get(go).onClick += OnSubCargoButtonTouch;
        }

        // list stuff
        UIEventListener.Get(brightSettingButton).onClick += OnBrightSettingButtonTouch;
        UIEventListener.Get(darkSettingButton).onClick += OnDarkSettingButtonTouch;
        // Only the bright button starts visible, and closeListButton is hidden so that only the
        // open button shows at first.
        darkSettingButton.SetActiveRecursively(false);

        UIEventListener.Get(openListButton).onClick += OnOpenListButtonTouch;
        UIButtonTween buttonTween = openListButton.GetComponent<UIButtonTween>( );
        buttonTween.enabled = true;
        UIEventListener.Get(closeListButton).onClick += OnCloseListButtonTouch;
        closeListButton.SetActiveRecursively(false);

        UIEventListener.Get(turnButton).onClick += OnTurnButtonTouch;

        Product[] childExterieurProducts = subCategoryExterieurPanel.GetComponentsInChildren<Product>(true);
        for (int i = 0; i < childExterieurProducts.Length; i++) {
            GameObject go = childExterieurProducts[i].gameObject;

            Product product = go.GetComponent<Product>();
            buttonDict.Add(product.Id, product);

            UIEventListener.Get(childExterieurProducts[i].gameObject).onClick += OnSubExterieurButtonTouch;
        }

        AddListItem(currentExterieurProduct.Id, true, false);

        // register the color sub category
        CarColor[] childColorProducts = subCategoryColorPanel.GetComponentsInChildren<CarColor>(true);
        for (int i = 0; i < childColorProducts.Length; i++) {
            // A color checkbox marked startsChecked applies its color to the car at startup.
            if (childColorProducts[i].GetComponent<UICheckbox>().startsChecked) {
                CarColor carColor = childColorProducts[i];

                if (Car.Instance != null) {
                    Car.Instance.SetColor(carColor.color, carColor.shininess);
                }
            }

            UIEventListener.Get(childColorProducts[i].gameObject).onClick += OnSubColorButtonTouch;
        }
    }
}
