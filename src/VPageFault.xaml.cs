/*
 * Binds the fault page view to its view model, applies the current language resources to the page
 * and routes the restart and hotline commands to handlers owned by that view model.
 */
#region Using
using MVShared.MView.Helper;
using MVShared.MView.DatabindingHelper;
using MVShared.MView.MDialogManager;
using MVShared.View.Helper;
using MVShared.MView.Helper.LanguageAdaptation;
using MVShared.MView.BaseClasses;

using MCommon;
using MVShared.View;
using WizAccessErrorNS.Shared.MView;
using System.Windows.Markup;
using System.Windows;
using System.Windows.Controls;
using MVShared.View.Template;
using System.Windows.Media.Effects;
using MVShared.View.Controls;

#endregion // Using

namespace WizAccessErrorNS
{
    using WizAccessErrorNS.PageFault;
    using MVShared.MView.BaseClasses;

    /// <summary>
    /// Interaction logic for VPageFault.xaml
    /// </summary>
    public partial class VPageFault
    {
        #region Internal helper

        /// <summary>
        /// vmBase must be a VMPageFault: any other type leaves vm null, and adding its command
        /// bindings then throws. InitializeComponent has to come first because it creates
        /// rootElement, which receives the DataContext.
        /// </summary>
        public VPageFault(VMPageBase vmBase)
        {
            VMPageFault vm = vmBase as VMPageFault;
            InitializeComponent();
            rootElement.DataContext = vm;
            WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.ChangeResourceDict(Resources.MergedDictionaries);
            this.CommandBindings.Add(vm.BindingCMDRestartWizAcc);
            this.CommandBindings.Add(vm.BindingCMDHotlineSupport);
        }

        #endregion // Internal helper
    }
}
