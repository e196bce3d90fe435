/*
 * View model for the hotline page. It holds four bindable strings (hotline number, error code,
 * error message, additional information) and three routed commands, each with a CommandBinding
 * that VPageHotlineCall adds to its own bindings. The restart command asks the page manager to
 * show the result page. The constructor builds the bindings and sets the hotline number, and in
 * the designer it also fills the error fields with sample text.
 */
using MVShared.MView.BaseClasses;
using MVShared.MView.DatabindingHelper;
using MVShared.MView.Helper;
using System;
using System.Windows.Input;

namespace WizAccessErrorNS.PageHotlineCall
{
    public class VMPageHotlineCall : VMPageBase
    {
        /// <summary>
        /// These commands are static and shared by all instances, and WPF runs one only when a
        /// matching CommandBinding sits on the route from the element that raises it.
        /// </summary>
        public static readonly RoutedCommand CMDRestartWizAcc = new RoutedCommand("CMDRestartWizAcc", typeof(VMPageHotlineCall));
        public static readonly RoutedCommand CMDActivateEasySupport = new RoutedCommand("CMDActivateEasySupport", typeof(VMPageHotlineCall));
        public static readonly RoutedCommand CMDOpenHelpEasySupport = new RoutedCommand("CMDOpenHelpEasySupport", typeof(VMPageHotlineCall));

        /// <summary>
        /// The base class resolves the logic-side page for this view model, and its _PM page
        /// manager is what the command handlers use to switch pages.
        /// </summary>
        public VMLPageHotlineCall vml
        {
            get { return GetVML<VMLPageHotlineCall>(); }
        }


        /// <summary>
        /// The constructor creates each wrapper with a null value, so the view binds to a live
        /// object even before text is set.
        /// </summary>
        public MViewType<String> HotlineNr { get; set; }
        public MViewType<String> ErrorCode { get; set; }
        public MViewType<String> ErrorMessage { get; set; }
        public MViewType<String> AdditionalInformation { get; set; }


        public CommandBinding BindingCMDRestartWizAcc { get; set; }
        public void HandleExecutedRestartWizAcc(object sender, ExecutedRoutedEventArgs e)
        {
            // This uses the same call form as the navigation methods of the result page's view
            // model.
            vml._PM.SetActivePage((int)WizardPageIDs.PAGE_RESULT, false, true);
        }

        public CommandBinding BindingCMDActivateEasySupport { get; set; }
        public void HandleExecutedCMDActivateEasySupport(object sender, ExecutedRoutedEventArgs e)
        {

        }

        public CommandBinding BindingCMDOpenHelpEasySupport { get; set; }
        public void HandleExecutedCMDOpenHelpEasySupport(object sender, ExecutedRoutedEventArgs e)
        {

        }




        public VMPageHotlineCall()
        {
            HotlineNr = new MViewType<String>(null);
            ErrorCode = new MViewType<String>(null);
            ErrorMessage = new MViewType<String>(null);
            AdditionalInformation = new MViewType<String>(null);

            // Each binding pairs a shared static command with this instance's handler.
            BindingCMDRestartWizAcc = new CommandBinding(CMDRestartWizAcc, HandleExecutedRestartWizAcc);
            BindingCMDActivateEasySupport = new CommandBinding(CMDActivateEasySupport, HandleExecutedCMDActivateEasySupport);
            BindingCMDOpenHelpEasySupport = new CommandBinding(CMDOpenHelpEasySupport, HandleExecutedCMDOpenHelpEasySupport);

            // The hotline number is set at runtime too, while the design-time block below is the
            // only place in this class that fills the other three fields.
            HotlineNr.Value = "01234 123456789";

            // Outside the designer, ErrorCode, ErrorMessage and AdditionalInformation stay null
            // until other code sets them.
            if (MVShared.MView.Helper.HelperDesignTime.IsInDesignTime)
            {
                HotlineNr.Value = "01234 123456789";
                ErrorCode.Value = "L 0000";
                ErrorMessage.Value = "Lorem ipsum dolor sit amet, consetetur sadipscing elitr, sed diam nonumy eirmod tempor invidunt ut labore et dolore magna aliquyam erat, sed diam voluptua. At vero eos et accusam et justo duo dolores";
                AdditionalInformation.Value = "Lorem ipsum dolor sit amet, consetetur sadipscing elitr, sed diam nonumy eirmod tempor invidunt ut labore et dolore magna aliquyam erat, sed diam voluptua. At vero eos et accusam et justo duo doloresLorem ipsum dolor sit amet, consetetur sadipscing elitr, sed diam nonumy eirmod tempor invidunt ut labore et dolore magna aliquyam erat, sed diam voluptua. At vero eos et accusam et justo duo dolores";
            }
        }
    }
}
