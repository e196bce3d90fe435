/*
 * Logic-side page for the fault page, typed to VMPageFault and the shared WizAccessErrorParameter.
 * On activation it resets the wizard buttons and hides the Next button through the page manager.
 * Leaving by Cancel or Finish reports the parameter's error code to the tracking service and sets
 * the wizard result to ErrorInpix. The other lifecycle calls only forward to the manager
 * callbacks.
 */
using WizAccessErrorNS;
using MVShared.MView.BaseClasses;
using MVShared.MView.Helper;
using System.Windows;
using MVShared.Model;
using WizAccessErrorNS.Shared.MView;
using WizAccessErrorNS.PageFault;

namespace WizAccessErrorNS.PageFault
{
    public class VMLPageFault : VMLPageBaseEx<VMPageFault, WizAccessErrorParameter>
    {
        #region fields
        /// <summary>
        /// Set in OnInitPage; sendInpix needs it, so reporting depends on the page having been
        /// initialized.
        /// </summary>
        private MVShared.Model.ITAHMAppModelMain _tahmAppModelMain;
        #endregion fields

        public override void OnInitPage()
        {
            base.OnInitPage();
            
            _tahmAppModelMain = Application.Current as MVShared.Model.ITAHMAppModelMain;
            
            base.PageCalledOnInitPage(this);
        }

        public override bool OnSetActive()
        {
            // The button state is reset first, and then Next is hidden with a null label and false
            // flags.
            _PM.SetWizardButtons(VMLPageManagBase.PageManagWizButtonsFlags.ExtendedStateReset);
            _PM.OnRealizeBottomButton(MVShared.View.Helper.NavigBottomBtnID.Next, new NavigBottomParameter(null, Visibility.Hidden, false, false, false));
            return base.PageCalledOnSetActive(this);
        }

        public override void OnShowPage()
        {
            base.PageCalledOnShowPage(this);
        }
        public override bool OnKillActive()
        {
            return base.PageCalledOnKillActive(this);
        }
        public override void OnHidePage()
        {
            base.PageCalledOnHidePage(this);
        }
        public override void OnCleanupPage()
        {
            base.PageCalledOnCleanupPage(this);
        }

        public override bool OnQueryIsModified()
        {
            return base.PageCalledOnQueryIsModified(this);
        }

        public override bool OnQueryCancel()
        {
            return base.PageCalledOnQueryCancel(this);
        }

        public override void OnCancel()
        {
            // The report is sent and the result set before the manager's cancel callback runs.
            createCloseInpixData();
            base.PageCalledOnCancel(this);
        }

        public override bool OnApply()
        {
            return base.PageCalledOnApply(this);
        }

        public override void OnOK()
        {
            base.PageCalledOnOK(this);
        }

        public override bool OnNext()
        {
            return base.PageCalledOnNext(this);
        }

        public override bool OnBack()
        {
            return base.PageCalledOnBack(this);
        }

        public override bool OnFinish()
        {
            createCloseInpixData();
            return base.PageCalledOnFinish(this);
        }

        #region Sending/Closing Data
        /// <summary>
        /// Builds the query value from the parameter's error code followed by "_Error", so a code
        /// of 1234 gives "var=1234_Error", and queues it with the tag "FA".
        /// </summary>
        public void sendInpix()
        {
            _tahmAppModelMain.GetIInPixReporting().EnqueueInPixFollowRedirects("http://redirect.example/fehlerassistent/index.php?var=" + GetParam<WizAccessErrorParameter>()._InpixErrorCode + "_Error", "FA");        
        }
             
        /// <summary>
        /// Cancel and Finish both use this: the report goes out first, and then the shared
        /// parameter records ErrorInpix as the wizard result.
        /// </summary>
        public void createCloseInpixData()
        {
            sendInpix();
            GetParam<WizAccessErrorParameter>()._WizAccessErrorResult = WizAccessErrorResult.ErrorInpix;
        }
        #endregion
    }
}
