/*
 * Code-behind for the hotline page. It applies the language resources to the layout root's merged
 * dictionaries and binds the root to the VMPageHotlineCall view model. It then adds the view
 * model's three command bindings so the page's routed commands reach their handlers.
 */
using System.Windows;
using System.Windows.Controls;
using WizAccessErrorNS;
using Microsoft.Win32;
using MVShared.Model.VReporting;

using MVShared.Model;
using MCommon;
using DlgMisc;
using WizAccessErrorNS.Shared.MView;

namespace WizAccessErrorNS
{
    public partial class VPageHotlineCall : Page
    {

        public VPageHotlineCall(MVShared.MView.BaseClasses.VMPageBase vmBase)
        {
            // Any other view model type gives null here, and the binding calls below would then
            // throw.
            WizAccessErrorNS.PageHotlineCall.VMPageHotlineCall vm = vmBase as WizAccessErrorNS.PageHotlineCall.VMPageHotlineCall;
            
            InitializeComponent();

            WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.ChangeResourceDict(this.rootElement.Resources.MergedDictionaries);

            this.rootElement.DataContext = vm;
         
            this.CommandBindings.Add(vm.BindingCMDRestartWizAcc);
            this.CommandBindings.Add(vm.BindingCMDActivateEasySupport);
            this.CommandBindings.Add(vm.BindingCMDOpenHelpEasySupport);
        }
    }
}
