/*
 * Debug buttons for the cloud save. One saves through ManagerSaveGame, and one fetches the Game
 * Center saved games and loads the first entry's data only to log it. One applies the cloud copy
 * through CloudManager, and one removes the first entry when the active cloud controller is a
 * GCCloudController.
 */
using UnityEngine;
using SA.iOS.GameKit;

public class CloudTest:MonoBehaviour
{
    public void SaveButton()
    {
        ManagerSaveGame.instance.SaveGame();
    }
    public void LoadButton()
    {
        // Loading here only logs; a fetch error logs its code and every key and value in the
        // error's Data, then stops.
        ISN_GKSavedGame.fetchSavedGames(res =>
        {
            if (!res.IsSucceeded)
            {
                Debug.Log("LoadSavedGame - Fetch Error:" + res);

                Debug.Log(res.Error.Code);

                foreach (var d in res.Error.Data)
                {
                    Debug.Log(d.Key + ": " + d.Value);
                }

                return;
            }

            Debug.Log("Reading newer:" + res.SavedGames[0]);

            // Saved games array...
            var savedGames = res.SavedGames;

            // The first fetched entry is the one read, whatever its name.
            ISN_GKSavedGame savedGame = savedGames[0];
            savedGame.loadSavedGameData(loadResult =>
            {

                if (!loadResult.IsSucceeded)
                {
                    Debug.Log("LoadSavedGame - Load Error: " + loadResult);
                    return;
                }

                Debug.Log("Read sucessfully:" + loadResult.SavedData);


            });
        });
    }
    public void ResolveConflictWithCloudButton()
    {
        CloudManager.instance.ApplyCloudDataButton();
    }
    public void DeleteCloud()
    {
        // The pattern test checks the controller type and binds gcCloud for the callback; with any
        // other controller the button does nothing.
        if(CloudManager.instance.GetCloudController() is GCCloudController gcCloud)
        {
            ISN_GKSavedGame.fetchSavedGames(res =>
            {

                if (!res.IsSucceeded)
                {
                    Debug.Log("LoadSavedGame - Fetch Error:" + res);

                    Debug.Log(res.Error.Code);

                    foreach (var d in res.Error.Data)
                    {
                        Debug.Log(d.Key + ": " + d.Value);
                    }

                    return;
                }

                Debug.Log(res.SavedGames[0] + " - Remove");
                gcCloud.DeleteSavedGame(res.SavedGames[0]);
            });
            return;
        }
    }
}
