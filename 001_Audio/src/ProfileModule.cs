/*
 * Base asset for a profile setting; Apply does nothing unless overridden.
 */
using UnityEngine;

public class ProfileModule : ScriptableObject
{

    public virtual void Apply(){}

}
