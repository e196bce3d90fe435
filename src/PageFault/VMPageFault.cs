/*
 * View model for the fault page. Its two routed commands, whose bindings VPageFault adds, restart
 * the wizard on the result page or go to the hotline page.
 */
using MVShared.MView.BaseClasses;
using System.Windows.Input;

namespace WizAccessErrorNS.PageFault
{
    public class VMPageFault : VMPageBase
    {
        public static readonly RoutedCommand CMDRestartWizAcc = new RoutedCommand("CMDRestartWizAcc", typeof(VMPageFault));
        public static readonly RoutedCommand CMDHotlineSupport = new RoutedCommand("CMDHotlineSupport", typeof(VMPageFault));

        public VMLPageFault vml
        {
            get { return GetVML<VMLPageFault>(); }
        }

        public CommandBinding BindingCMDRestartWizAcc { get; set; }
        public void HandleExecutedRestartWizAcc(object sender, ExecutedRoutedEventArgs e)
        {
            vml._PM.SetActivePage((int)WizardPageIDs.PAGE_RESULT, false, true);
        }

        public CommandBinding BindingCMDHotlineSupport { get; set; }
        public void HandleExecutedHotlineSupport(object sender, ExecutedRoutedEventArgs e)
        {
            vml._PM.SetActivePage((int)WizardPageIDs.PAGE_HOTLINECALL, false, true);
        }

        public VMPageFault()
        {
            BindingCMDRestartWizAcc = new CommandBinding(CMDRestartWizAcc, HandleExecutedRestartWizAcc);
            BindingCMDHotlineSupport = new CommandBinding(CMDHotlineSupport, HandleExecutedHotlineSupport);
        }
    }
}
