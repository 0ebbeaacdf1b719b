using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>
/// Reflection over the assemblies loaded in the application domain.
/// </summary>
public static class AssemblyHelper
{
    /// <summary>
    /// Every type of every loaded assembly; of an assembly that cannot load all its types, the ones
    /// that did load.
    /// </summary>
    public static IEnumerable<Type> GetAllMonoTypes()
    {
        return AppDomain.CurrentDomain.GetAssemblies().SelectMany(GetTypes);
    }

    private static IEnumerable<Type> GetTypes(Assembly assembly)
    {
        try
        {
            return assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException e)
        {
            return e.Types.Where(t => t != null);
        }
    }
}
