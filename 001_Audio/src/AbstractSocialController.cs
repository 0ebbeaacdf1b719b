/*
 * Base for platform sign-in controllers. Authenticate asks Unity's Social local user to sign in,
 * and the result callback raises OnUserLogged on success or OnUserLoggedFailed otherwise.
 * Subclasses supply Init.
 */
using System;
using UnityEngine;

/// <summary>
///     The abstract base class for all social controllers.
/// </summary>
public abstract class AbstractSocialController : MonoBehaviour
{
    //Events.
    public Action OnUserLogged = null;
    public Action OnUserLoggedFailed = null;

    /// <summary>
    ///     Abstract methods.
    /// </summary>
    public abstract void Init();

    /// <summary>
    /// Returns before sign-in ends; the events fire later from the callback, and an event with no
    /// handler is skipped.
    /// </summary>
    public virtual void Authenticate()
    {
        Social.localUser.Authenticate((success) =>
        {
            if (success)
            {
                FireOnUserLoggedEvent();
            }
            else
            {
                FireOnUserLoggedFailed();
            }
        });
    }

    public virtual bool IsAuthenticated()
    {
        return Social.localUser.authenticated;
    }

    private void FireOnUserLoggedEvent()
    {
        if (OnUserLogged != null)
        {
            OnUserLogged();
        }
    }
    private void FireOnUserLoggedFailed()
    {
        if (OnUserLoggedFailed != null)
        {
            OnUserLoggedFailed();
        }
    }
}
