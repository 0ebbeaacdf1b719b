/*
 * Tags a cheats button with the image kind it shows: player, blueprints or challenges.
 */
using UnityEngine;

public class UICheatsBtnImage : MonoBehaviour {

    public enum CheatsImage
    {
        Player,
        BluePrints,
        Challenges
    }

    public CheatsImage cheatsImageType;
}
