// The start scene (Scenes.LV_00Start, build index 0) as its scene file would hold it: the
// persistent object with the game's manager singletons and their serialized fields, and the
// loader that moves on to the next scene. Fields are set while the object is inactive, so each
// Awake sees them, as when Unity loads a scene.
using System.Linq;
using UnityEngine;

public static class StartScene
{
    public static GameObject Create()
    {
        TextAsset economy = Resources.Load<TextAsset>("EconomyData");
        GameObject managers = new GameObject("Managers");
        managers.SetActive(false);
        managers.AddComponent<Persistent>();
        managers.AddComponent<ManagerData>().jsonEconomy = economy;
        managers.AddComponent<ManagerPlayerData>();
        managers.AddComponent<ManagerSaveGame>();
        managers.AddComponent<StateAppManager>();
        managers.AddComponent<ManagerChallengeData>();
        // The inspector holds one entry per car of the economy, with its price row.
        managers.AddComponent<ManagerCarInfo>().carInfoList = new CarsQuery(JsonUtility.FromJson<EconomyData>(economy.text).car_prices).carPrices
            .Select(carPrice => new CarInfo { carID = carPrice.car_id, carPrice = carPrice }).ToList();
        managers.SetActive(true);

        GameObject loader = new GameObject("SceneLoader");
        loader.SetActive(false);
        loader.AddComponent<SceneLoader>().scene = Scenes.LV_01Main;
        loader.SetActive(true);
        return managers;
    }
}
