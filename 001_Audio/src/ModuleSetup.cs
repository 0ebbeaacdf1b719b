/*
 * A ScriptableObject that lists module types, each paired with a selected flag. GetModuleTypeList
 * rebuilds the list from every concrete ProfileModule subclass found by AssemblyHelper and marks
 * each one selected. CleanModuleConfiguration then removes unresolvable or ineligible entries and
 * collapses duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class ModuleSetup : ScriptableObject
{
    public List<ModuleConf> fullModuleConfiguration = new List<ModuleConf>();

    public void Init()
    {
    }

    [Serializable]
    public class ModuleConf
    {
        public SerializableType moduleType;
        public bool selected;
    }

    public void GetModuleTypeList()
    {
        // Clearing first means any earlier selected choices are lost on every rebuild.
        fullModuleConfiguration.Clear();
        foreach (Type type in AssemblyHelper.GetAllMonoTypes().Where(IsModuleType))
        {
            fullModuleConfiguration.Add(new ModuleConf
            {
                moduleType = new SerializableType(type),
                selected = true
            });
        }
        CleanModuleConfiguration();
    }

    /// <summary>
    /// True for a concrete ProfileModule subclass.
    /// </summary>
    private static bool IsModuleType(Type type)
    {
        return type.IsClass && !type.IsAbstract && type.IsSubclassOf(typeof(ProfileModule));
    }

    private void CleanModuleConfiguration()
    {
        // Invalid entries are removed before grouping, because grouping reads Type.FullName and
        // would fail on an entry whose Type is null.
        fullModuleConfiguration.RemoveAll(IsNotValid);
        // Grouping by full type name keeps only the first entry for each type, in the order the
        // types first appear. Two entries for the same type become one, and that one keeps the
        // first entry's selected flag.
        fullModuleConfiguration = (from c in fullModuleConfiguration
                                   group c by c.moduleType.Type.FullName into c
                                   select c.First()).ToList();

        bool IsNotValid(ModuleConf c)
        {
            if (c.moduleType.Type == null)
            {
                return true;
            }
            if (!c.moduleType.Type.IsSubclassOf(typeof(ProfileModule)))
            {
                return true;
            }
            if (c.moduleType.Type.IsAbstract)
            {
                return true;
            }
            return false;
        }
    }
}
