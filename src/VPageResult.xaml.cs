/*
 * Code-behind for the result page. It casts the given view model to VMPageResult, makes it the
 * data context of the layout root, and adds its five command bindings to the page so routed
 * commands raised inside run the view-model handlers.
 */
using System.Windows;
using System.Windows.Controls;
using WizAccessErrorNS.Shared.MView;

namespace WizAccessErrorNS
{
    public partial class VPageResult : Page
    {
        public VPageResult(MVShared.MView.BaseClasses.VMPageBase vmBase)
        {
            // Any other view model type gives null here, and the binding calls below would then
            // throw, so callers must pass a VMPageResult.
            WizAccessErrorNS.PageResult.VMPageResult vm = vmBase as WizAccessErrorNS.PageResult.VMPageResult;
            InitializeComponent();
            this.rootElement.DataContext = vm;
            this.CommandBindings.Add(vm.BindingCMDCreateNewWLANConnection);
            this.CommandBindings.Add(vm.BindingCMDSolveLANProblem);
            this.CommandBindings.Add(vm.BindingCMDSolveWLANProblem);
            this.CommandBindings.Add(vm.BindingCMDLANInternetStart);
            this.CommandBindings.Add(vm.BindingCMDWLANInternetStart);
            WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.ChangeResourceDict(this.Resources.MergedDictionaries);
        }
    }
}
