using UnityEngine;

[System.Serializable]
public class GooglePlayController : AbstractSocialController
{
   

        /// <summary>
        /// Nothing to set up beyond the base class.
        /// </summary>
        public override void Init()
        {
        }

}
