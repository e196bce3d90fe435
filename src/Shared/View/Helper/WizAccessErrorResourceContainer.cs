/*
 * Holds the language resource dictionaries for the four wizard pages and the bottom bar, together
 * with a table from page ID to the name of the matching property. For example, the table turns
 * PAGE_RESULT into the name "PageResult".
 */
using MVShared.MView.BaseClasses;
using MVShared.MView.Helper;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;

namespace WizAccessErrorNS.Shared.View.Helper
{
    #region WizAccessErrorResourceContainer
    public class WizAccessErrorResourceContainer : BaseLanguageResourceContainer
    {
        public Dictionary<int, string> Enum2PropNameTranslation;
        public ResourceDictionary PageFault { get; private set; }
        public ResourceDictionary PageHotlineCall { get; private set; }
        public ResourceDictionary PageResult { get; private set; }
        public ResourceDictionary PageSolution { get; private set; }

        public ResourceDictionary NavigBottom { get; private set; }

        /// <summary>IDs of the two error-code containers that ErrorCodeDataGenerator reads.</summary>
        public const int ErrorStateImage = 1000;
        public const int SolutionData = 1001;

        /// <summary>Loads Resources/name.xaml of this assembly.</summary>
        public static System.Collections.IDictionary LoadResourceDictionary(string name)
        {
            return (ResourceDictionary)Application.LoadComponent(new System.Uri("/WizAccessError;component/Resources/" + name + ".xaml", System.UriKind.Relative));
        }

        public WizAccessErrorResourceContainer()
        {
            // Keys are WizardPageIDs values cast to int, and Dictionary.Add throws on a repeated
            // key, so the five IDs must have distinct values.
            Enum2PropNameTranslation = new Dictionary<int, string>();
            Enum2PropNameTranslation.Add((int)WizardPageIDs.PAGE_FAULT, "PageFault");
            Enum2PropNameTranslation.Add((int)WizardPageIDs.PAGE_HOTLINECALL, "PageHotlineCall");
            Enum2PropNameTranslation.Add((int)WizardPageIDs.PAGE_RESULT, "PageResult");
            Enum2PropNameTranslation.Add((int)WizardPageIDs.PAGE_SOLUTION, "PageSolution");

            Enum2PropNameTranslation.Add((int)WizardPageIDs.PAGEBOTTOMNAVIG_COMMON, "NavigBottom");
            Enum2PropNameTranslation.Add(ErrorStateImage, "ErrorStateImage");
            Enum2PropNameTranslation.Add(SolutionData, "SolutionData");
        }
    }
    #endregion
}
