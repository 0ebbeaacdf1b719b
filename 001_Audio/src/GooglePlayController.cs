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

        /// <summary>
        /// Active from the start, so what signs in before the cloud does (the leaderboards) signs
        /// in to Google Play Games too.
        /// </summary>
        private void Awake()
        {
            Init();
        }

}
