/*
 * Implements the car-pack screen and its buy buttons. A car chosen through ClickItem or
 * SetCurrentCar rebuilds a pooled scroll list of at most six cars. The screen then finds the pack
 * holding that car, passes the pack and the car to three buy buttons, and hides the buy buttons
 * when the pack is owned or the player is premium. A buy button spends credits through the pack or
 * car manager and fires a car-unlocked analytics event only when the purchase reports success.
 * Show starts an additive 3D scene and a coroutine waits for it to load before switching off
 * screen-layer cameras; Hide saves the game.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class UIBundleBuyButton : MonoBehaviour
{
    /// <summary>
    /// A pack button shows the pack's unlock price; any other type shows the currency price that
    /// ManagerCarInfo derives from the car's price.
    /// </summary>
    public void UpdateInfo(CarBundle _bundleInfo, CarInfo _carInfo)
    {
        this.bundlesInfo = _bundleInfo;
        this.carInfo = _carInfo;
        if (this.type == UIBundleBuyButton.BundleBuyButtonType.buyBundle)
        {
            this.priceLabel.text = this.bundlesInfo.unlockPrice.ToString();
            return;
        }
        this.priceLabel.text = ManagerCarInfo.Instance.GetCarCurrencyPrice(this.carInfo.carPrice).ToString();
    }

    /// <summary>
    /// The button's type, set in the inspector, decides which purchase is attempted.
    /// </summary>
    public void Click()
    {
        if (this.type == UIBundleBuyButton.BundleBuyButtonType.buyBundle)
        {
            this.ClickBuyBundle();
            return;
        }
        this.ClickBuyCar();
    }

    public void ClickBuyBundle()
    {
        // The pack is bought with the player's credits; short of them, or owned, nothing happens.
        if (!ManagerBundlesData.Instance.PurchaseBundle(this.bundlesInfo.bundleID))
        {
            return;
        }
        this.BuySuccessfullCallback();
    }

    public void ClickBuyCar()
    {
        // The car is bought with the player's credits; short of them, or owned, nothing happens.
        if (!ManagerCarInfo.Instance.PurchaseCar(this.carInfo.carID))
        {
            return;
        }
        this.BuySuccessfullCallback();
    }

    private void BuySuccessfullCallback()
    {
        // A pack logs each of its cars, a single car that car.
        if (this.type == UIBundleBuyButton.BundleBuyButtonType.buyBundle)
        {
            for (int i = 0; i < this.bundlesInfo.cars.Length; i++)
            {
                ManagerAnalytics.Instance.FireCarUnlocked(this.bundlesInfo.cars[i], CarUnlockedBy_Original.currency_pack);
            }
            return;
        }
        ManagerAnalytics.Instance.FireCarUnlocked(this.carInfo.carID, CarUnlockedBy_Original.currency_car_from_pack);
    }

    private void BuyCancelledCallback(int amount)
    {
    }

    /// <summary>
    /// Fixed per button; it selects both the price shown by UpdateInfo and the purchase made by
    /// Click.
    /// </summary>
    public UIBundleBuyButton.BundleBuyButtonType type;

    private CarBundle bundlesInfo;

    private CarInfo carInfo;

    public Text priceLabel;

    public enum BundleBuyButtonType
    {
        buyCar,
        buyBundle
    }
}

public class UIBundleScreen : Panel
{
    /// <summary>
    /// Reads currentCarID, so SetCurrentCar must assign the car before calling this. All three
    /// buttons get the same pack and car, and each one's type picks the price it shows.
    /// </summary>
    public void SetCurrentBundle(BundleID _bundleID)
    {
        this.currentBundleID = _bundleID;
        this.currentCarBundle = ManagerBundlesData.Instance.GetBundleInfo(_bundleID).carBundle;
        this.btnPackOnly.UpdateInfo(this.currentCarBundle, ManagerCarInfo.Instance.GetCarInfoByCarID(this.currentCarID));
        this.btnUnlockPack.UpdateInfo(this.currentCarBundle, ManagerCarInfo.Instance.GetCarInfoByCarID(this.currentCarID));
        this.btnUnlockCar.UpdateInfo(this.currentCarBundle, ManagerCarInfo.Instance.GetCarInfoByCarID(this.currentCarID));
        // Owning every car of the pack or a premium subscription counts as owning the pack; the
        // selected button index then differs (0 when owned, 1 otherwise).
        if (this.currentCarBundle.GetCarBundleOwned() || SubscriptionManager.IsPremium(false))
        {
            this.packUnlocked.SetActive(true);
            this.ClickSelectCar(0);
            return;
        }
        this.packUnlocked.SetActive(false);
        this.ClickSelectCar(1);
    }

    /// <summary>
    /// Order matters: the list rebuild picks currentSelectedCar for the new id, then the pack is
    /// resolved, then the car buttons are filled and button 0 is highlighted.
    /// </summary>
    public void SetCurrentCar(CarID _carID)
    {
        this.currentCarID = _carID;
        this.InitLogic();
        // The car's bundle is the first one holding it; a car in none keeps the current bundle.
        BundlesInfo carBundleInfo = ManagerBundlesData.Instance.bunldesInfoList.Find((BundlesInfo x) => Array.IndexOf(x.carBundle.cars, _carID) >= 0);
        this.SetCurrentBundle((carBundleInfo != null) ? carBundleInfo.bundleID : this.currentBundleID);
        this.ClickSelectBundle(0);
    }

    /// <summary>
    /// Worked cases: a car that is active and outside the current pack is kept; a car inside a pack
    /// that is neither owned nor premium becomes CarID.Lambo104; with no selected car the result is
    /// also Lambo104.
    /// </summary>
    public void SelectBundleAndCar()
    {
        CarInfo selectedCarInfo = null;
        if (SubscriptionManager.IsPremium(false))
        {
            // Premium players get the pack here, so the ownership check below sees it as bought.
            ManagerBundlesData.Instance.PurchaseBundle(this.currentBundleID);
        }
        // Evaluated after the premium purchase above, so a premium player's pack counts as owned
        // here.
        bool packOwned = this.currentCarBundle.GetCarBundleOwned() || SubscriptionManager.IsPremium(false);
        // A car of the current pack is accepted only when the pack is owned; inactive cars or an
        // empty selection fall back to the default car below.
        if (this.currentSelectedCar!=null && (this.currentSelectedCar.carPrice.isActive && (Array.IndexOf(this.currentCarBundle.cars, this.currentSelectedCar.carID) < 0 || packOwned)))
        {
            this.currentCarID = this.currentSelectedCar.carID;
        }
        else
        {
            this.currentCarID = CarID.Lambo104;
        }
        selectedCarInfo = ManagerCarInfo.Instance.GetCarInfoByCarID(this.currentCarID);
        PlayerInfo_DAO player = ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData;
        if (selectedCarInfo != null && !ManagerSaveGame.Instance.IsCarUnlocked(selectedCarInfo.carID))
        {
            player.selectedCar = this.currentCarID;
        }
        else
        {
            player.selectedCar = this.currentCarID;
        }
        // Opens the garage's car selection.
        Panel garageSelection = UnityEngine.Object.FindObjectOfType<UIGarage>().panelCars;
        ScreenHandler.Instance.currentActivePanel = garageSelection;
        garageSelection.Show();
    }

    public void InitLogic()
    {
        this.InstantiateScrollElements();
    }

    /// <summary>
    /// The static instance points to the most recently awakened screen.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        UIBundleScreen.instance = this;
    }

    /// <summary>
    /// A car clicked in the list or on a car button becomes the screen's car.
    /// </summary>
    public void ClickItem(CarID _carID)
    {
        this.SetCurrentCar(_carID);
    }

    /// <summary>
    /// 0: the pack is owned, no buy buttons; 1: the pack's buy buttons are shown.
    /// </summary>
    public void ClickSelectCar(int index)
    {
        this.currentButtonSelected = index;
        this.btnUnlockPack.gameObject.SetActive(index == 1);
        this.btnPackOnly.gameObject.SetActive(index == 1);
    }

    /// <summary>
    /// The car buttons show the current pack's cars; the one at index pops.
    /// </summary>
    public void ClickSelectBundle(int index)
    {
        // The loop stops at the shorter of the two arrays: with 4 buttons and 3 cars, button 3
        // keeps its previous car and sprite.
        for (int i = 0; i < this.bundleButtons.Length && i < this.currentCarBundle.cars.Length; i++)
        {
            this.bundleButtons[i].UpdateInfo(this.currentCarBundle.cars[i]);
            this.bundleButtons[i].sprite.sprite = ManagerCarInfo.Instance.GetCarInfoByCarID(this.currentCarBundle.cars[i]).sprite;
        }
        // The index is checked only against the number of buttons, not against the number of cars
        // in the pack.
        if (index < this.bundleButtons.Length)
        {
            this.bundleButtons[index].Selected();
        }
    }

    /// <summary>
    /// Fills a fixed pool of six items from the first six entries of carInfoList, cloning the
    /// prefab under its own parent only for empty slots. The prefab is enabled while cloning so the
    /// copies start active, and disabled again afterwards. The method returns at the first null car
    /// entry.
    /// </summary>
    private void InstantiateScrollElements()
    {
        this.scrollItemPrefab.gameObject.SetActive(true);
        if (this.carsPool == null)
        {
            this.carsPool = new BundleScrollItem[6];
        }
        List<CarInfo> carsStatus = ManagerCarInfo.Instance.carInfoList;
        for (int i = 0; i < this.carsPool.Length; i++)
        {
            if (carsStatus[i] == null)
            {
                return;
            }
            if (this.carsPool[i] == null)
            {
                this.carsPool[i] = Instantiate<GameObject>(this.scrollItemPrefab.gameObject, this.scrollItemPrefab.transform.parent).GetComponent<BundleScrollItem>();
            }
            BundleScrollItem scrollItem = this.carsPool[i].gameObject.GetComponent<BundleScrollItem>();
            scrollItem.textMesh.text = carsStatus[i].carID.ToString();
            scrollItem.carInfo = carsStatus[i];
            // A car whose price is inactive shows LOCKED and the lock image; active cars show the
            // button image and hide the lock.
            if (!carsStatus[i].carPrice.isActive)
            {
                scrollItem.textMesh.text = "LOCKED";
                scrollItem.lockedImg.gameObject.SetActive(true);
            }
            else
            {
                scrollItem.buttonImg.gameObject.SetActive(true);
                scrollItem.lockedImg.gameObject.SetActive(false);
            }
            scrollItem.gameObject.SetActive(true);
            // The first six entries are the only ones matched, so a car beyond them leaves
            // currentSelectedCar unchanged.
            if (carsStatus[i].carID == this.currentCarID)
            {
                this.currentSelectedCar = carsStatus[i];
            }
        }
        this.scrollItemPrefab.gameObject.SetActive(false);
        this.scrollIsInited = true;
    }

    /// <summary>
    /// The list is built only once. The additive scene load is requested before the base show, and
    /// the coroutine then waits for that load to finish.
    /// </summary>
    public override void Show(bool doInputTransition = true)
    {
        if (this.bundleCamera!=null)
            bundleCamera.gameObject.SetActive(true);
        
        if (!this.scrollIsInited)
        {
            this.InstantiateScrollElements();
        }
        ManagerScenes.Instance.LoadAdditiveScene(this._3DSceneName);
        base.Show(doInputTransition);
        base.StartCoroutine(this.ShowRoutine());
    }

    /// <summary>
    /// The camera list is collected before waiting. After the scene reports loaded, the stored
    /// button selection is applied again and the collected cameras are disabled. One more frame
    /// passes before _3DSceneIsLoaded is set.
    /// </summary>
    private IEnumerator ShowRoutine()
    {
        ManagerScenes container = ManagerScenes.Instance;
        if (container != null)
        {
            this.currentActiveCams.Clear();
            List<Camera> cams = new List<Camera>();
            foreach (Camera cam in UnityEngine.Object.FindObjectsOfType(typeof(Camera)) as Camera[])
            {
                // Skips Camera.main and keeps only cameras whose layer is included in
                // screensLayer.
                if (!(cam == Camera.main) && this.IsInLayerMask(cam.gameObject.layer, this.screensLayer))
                {
                    cams.Add(cam);
                }
            }
            bool allSceneIsLoaded = container.SceneIsLoaded(this._3DSceneName);
            // Polls once per frame until the scene is loaded.
            while (!allSceneIsLoaded)
            {
                allSceneIsLoaded = container.SceneIsLoaded(this._3DSceneName);
                yield return null;
            }
            this.ClickSelectCar(this.currentButtonSelected);
            foreach (Camera camera in cams)
            {
                if (camera.gameObject != null)
                {
                    camera.gameObject.SetActive(false);
                }
            }
            yield return null;
            this._3DSceneIsLoaded = true;
        }
        yield break;
    }

    public override void Hide()
    {
        // Progress is saved on hide.
        ManagerSaveGame.Instance.SaveGame();
        if (this.bundleCamera!=null)
        this.bundleCamera.gameObject.SetActive(false);
        base.Hide();
    }

    protected override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// Worked example: a mask of 0b0101 holds layers 0 and 2. Layer 2 gives 5|4 = 5, which equals
    /// the mask, so the result is true. Layer 1 gives 5|2 = 7, which does not, so it is false.
    /// </summary>
    public bool IsInLayerMask(int layer, LayerMask layermask)
    {
        return layermask == (layermask | 1 << layer);
    }

    public static UIBundleScreen instance;

    public Scenes _3DSceneName;

    /// <summary>
    /// Layers of the screen cameras switched off while the 3D scene shows.
    /// </summary>
    public LayerMask screensLayer;

    private List<Camera> currentActiveCams = new List<Camera>();

    private bool _3DSceneIsLoaded;

    private CarBundle currentCarBundle;

    private BundleID currentBundleID;

    private CarID currentCarID;

    /// <summary>
    /// Stored so ShowRoutine can apply the same selection again once the 3D scene has loaded.
    /// </summary>
    private int currentButtonSelected;

    /// <summary>
    /// Created with six slots on first use and reused on every rebuild, so items are instantiated
    /// at most once per slot.
    /// </summary>
    private BundleScrollItem[] carsPool;

    /// <summary>
    /// Set only by the list rebuild, when a pooled car's id equals currentCarID; SelectBundleAndCar
    /// reads it.
    /// </summary>
    private CarInfo currentSelectedCar;

    private Vector3 carPoolPosition;

    private Transform carPosition;

    public BundleCarButton[] bundleButtons;
    public BundleScrollItem scrollItemPrefab;
    public UIBundleBuyButton btnUnlockPack;
    public UIBundleBuyButton btnUnlockCar;
    public UIBundleBuyButton btnPackOnly;
    public GameObject packUnlocked;
    /// <summary>
    /// Lets Show skip the list rebuild after the first successful build.
    /// </summary>
    private bool scrollIsInited;
    public Camera bundleCamera;
}
