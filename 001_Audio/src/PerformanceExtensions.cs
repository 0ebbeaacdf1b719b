/*
 * Extension helpers that report whether any entry in a list of SerializableType values, or of
 * module configurations, resolves to the given Type. Both helpers return false for an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Object = UnityEngine.Object;

public static class PerformanceExtensions
{
    public static bool Contains(this List<SerializableType> serializableTypes, Type type)
    {
        return serializableTypes.Any((SerializableType serializableType) => serializableType.Type == type);
    }
    public static bool Contains(this List<ModuleSetup.ModuleConf> moduleConfs, Type type)
    {
        return moduleConfs.Any((ModuleSetup.ModuleConf moduleConf) => moduleConf.moduleType.Type == type);
    }
}
