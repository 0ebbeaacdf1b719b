using UnityEngine;
using GooglePlayGames;

[System.Serializable]
public class GooglePlayController : AbstractSocialController
{
   

        /// <summary>
        /// Makes Google Play Games the platform behind Social, which the cloud backend relies on.
        /// </summary>
        public override void Init()
        {
            PlayGamesPlatform.Activate();
        }

}
