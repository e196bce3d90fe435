/*
 * Static access to the wizard's view-model factory and, through it, to the one language resource
 * manager that the views, the page managers and the data generators share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using WizAccessErrorNS.Shared.View.Helper;

namespace WizAccessErrorNS.Shared.MView
{
    public static class WizAccessErrorVMStatic
    {
        public static readonly WizAccessErrorViewModelFactory ViewModelFactory = new WizAccessErrorViewModelFactory();
    }

    public class WizAccessErrorViewModelFactory
    {
        public LanguageResourceManager LanguageResourceManager { get; } = new LanguageResourceManager();
    }

    /// <summary>
    /// Looks entries up by container ID (a WizardPageIDs value or one of the data containers of
    /// WizAccessErrorResourceContainer) and key. The dictionaries are read once, on first use, by
    /// DictionaryLoader from the container's files: by default the XAML resource dictionaries
    /// shipped in Resources/.
    /// </summary>
    public class LanguageResourceManager
    {
        private readonly WizAccessErrorResourceContainer _container = new WizAccessErrorResourceContainer();
        private Dictionary<int, IDictionary> _dictionaries;

        public Func<string, IDictionary> DictionaryLoader { get; set; }

        public object GetRDEntry(int? id, string key)
        {
            IDictionary dictionary;
            if (id == null || !GetDictionaries().TryGetValue(id.Value, out dictionary))
            {
                return null;
            }
            return dictionary[key];
        }

        /// <summary>Merges every container's dictionary into a view's resources.</summary>
        public void ChangeResourceDict(Collection<ResourceDictionary> mergedDictionaries)
        {
            foreach (IDictionary dictionary in GetDictionaries().Values)
            {
                ResourceDictionary resourceDictionary = dictionary as ResourceDictionary;
                if (resourceDictionary != null && !mergedDictionaries.Contains(resourceDictionary))
                {
                    mergedDictionaries.Add(resourceDictionary);
                }
            }
        }

        private Dictionary<int, IDictionary> GetDictionaries()
        {
            if (_dictionaries == null)
            {
                Func<string, IDictionary> loader = DictionaryLoader ?? WizAccessErrorResourceContainer.LoadResourceDictionary;
                Dictionary<int, IDictionary> dictionaries = new Dictionary<int, IDictionary>();
                foreach (KeyValuePair<int, string> entry in _container.Enum2PropNameTranslation)
                {
                    dictionaries[entry.Key] = loader(entry.Value);
                }
                _dictionaries = dictionaries;
            }
            return _dictionaries;
        }
    }
}
