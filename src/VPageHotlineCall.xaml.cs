///-------------------------------------------------------------------------------------------------
// file:	VPageHotlineCall.xaml.cs
//
// summary:	Implements the vpage hotline call.xaml class 
///-------------------------------------------------------------------------------------------------

using System.Windows;
using System.Windows.Controls;
using MVShared.MView.BaseClasses;
using WizAccessErrorNS.PageHotlineCall;
using WizAccessErrorNS.Shared.MView;

namespace WizAccessErrorNS
{
    public partial class VPageHotlineCall : Page
    {
        /// <summary>
        /// vmBase must be a VMPageHotlineCall: the as-cast gives null otherwise, and the data
        /// context and command bindings below would get no usable view model.
        /// </summary>
        public VPageHotlineCall(VMPageBase vmBase)
        {
            VMPageHotlineCall vm = vmBase as VMPageHotlineCall;

            // Must run first, since rootElement is created from the XAML by this call.
            InitializeComponent();
            // CommandBindings are defined; so it cannot be done via .xaml
            this.rootElement.DataContext = vm;
            this.CommandBindings.Add(vm.BindingCMDRestartWizAcc);
            this.CommandBindings.Add(vm.BindingCMDActivateEasySupport);
            this.CommandBindings.Add(vm.BindingCMDOpenHelpEasySupport);

            // Applies the current language resources to this page's merged dictionaries.
            WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.ChangeResourceDict(Resources.MergedDictionaries);
        }
    } //VPageHotlineCall : Page
} // namespace
