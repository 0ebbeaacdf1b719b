/*
 * Game Center sign-in controller whose Init does nothing, leaving sign-in to the base
 * Authenticate.
 */
using UnityEngine;

public class GameCenterController : AbstractSocialController
{
    public override void Init()
    {
    }

}
