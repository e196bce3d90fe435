/*
 * Drives the hotline page of the access-error wizard. On each activation it picks the LAN or WLAN
 * error container from the shared wizard parameter and fills the view model with the error
 * category and message. For router connection or authentication codes it adds the router's extra
 * error text. It then reports the visit through the application's InPix reporting, chooses one of
 * two hotline numbers from the loaded update settings and restricts the wizard buttons. Leaving
 * through Cancel, OK or Finish records the hotline result in the parameter before the base
 * handling runs, and the other lifecycle calls only forward to the base.
 */
#region Using
using MCommon;
using MVShared.MView.BaseClasses;
using MVShared.MView.DatabindingHelper;
using MVShared.MView.Helper;
using MVShared.View.Helper;
using MVShared.Model;
using WizAccessErrorNS.Shared.MView;
#endregion // Using


// Custom namespace
namespace WizAccessErrorNS.PageHotlineCall
{
    public class VMLPageHotlineCall : VMLPageBaseEx<VMPageHotlineCall, WizAccessErrorParameter>
    {
        #region Private fields

        /// <summary>
        /// Reporting interface taken from the running WPF application in OnInitPage. The as-cast
        /// leaves it null when the application does not implement the interface. OnSetActive calls
        /// it without a check, so OnInitPage must have run before the page is activated.
        /// </summary>
        private ITAHMAppModelMain _tahmAppModelMain;

        #endregion // Private fields


        #region Internal helper
        #endregion // Internal helper


        #region Public methods

        // ######################################################################
        // DO NOT REMOVE THIS FUNCTION ! IT'S VERY IMPORTANT !
        public override void OnInitPage()
        {
            base.OnInitPage();
            _tahmAppModelMain = System.Windows.Application.Current as ITAHMAppModelMain;

            // the following line MUST be the last line of this function
            PageCalledOnInitPage(this);
        }


        /// <summary>
        /// Rebuilds the view model values from the current wizard parameter each time the page
        /// becomes active, so it reflects the latest diagnosis.
        /// </summary>
        public override bool OnSetActive()
        {
            WizAccessErrorNS.Shared.View.Helper.ErrorCodeDataContainer errorCodeDataContainer = null;
            // LAN takes precedence: when both flags are set, the LAN container is used and the
            // WLAN container is ignored.
            if (GetParam().Check4LANProblem)
            {
                errorCodeDataContainer = GetParam().ErrorCodeDataContainerLAN;
            }
            else if (GetParam().Check4WLANProblem)
            {
                errorCodeDataContainer = GetParam().ErrorCodeDataContainerWLAN;
            }

            // The displayed code is the category returned by the diagnosis logic, not the raw enum
            // name, while the message is taken from the container unchanged.
            vm.ErrorCode.Value = GetParam().AccessErrorDiagnosisLogic.GetErrorCodeCategory(errorCodeDataContainer.ErrorCode);
            vm.ErrorMessage.Value = errorCodeDataContainer.ErrorMessage;

            // Authentication-failure codes show the router's last auth info, and the 9420/8420
            // pair shows the last connection error. For any other code AdditionalInformation is
            // cleared, so no text of an earlier diagnosis stays. These are the same codes for
            // which the generator fills those two container fields.
            if (WizAccessErrorNS.Shared.View.Helper.ErrorCode.L9421 == errorCodeDataContainer.ErrorCode ||
                WizAccessErrorNS.Shared.View.Helper.ErrorCode.L9422 == errorCodeDataContainer.ErrorCode ||
                WizAccessErrorNS.Shared.View.Helper.ErrorCode.L9423 == errorCodeDataContainer.ErrorCode ||
                WizAccessErrorNS.Shared.View.Helper.ErrorCode.W8421 == errorCodeDataContainer.ErrorCode ||
                WizAccessErrorNS.Shared.View.Helper.ErrorCode.W8422 == errorCodeDataContainer.ErrorCode ||
                WizAccessErrorNS.Shared.View.Helper.ErrorCode.W8423 == errorCodeDataContainer.ErrorCode)
            {
                vm.AdditionalInformation.Value = errorCodeDataContainer.RouterLastAuthErrorInfo;
            }
            else if (WizAccessErrorNS.Shared.View.Helper.ErrorCode.L9420 == errorCodeDataContainer.ErrorCode ||
                WizAccessErrorNS.Shared.View.Helper.ErrorCode.W8420 == errorCodeDataContainer.ErrorCode)
            {
                vm.AdditionalInformation.Value = errorCodeDataContainer.RouterLastConnectionError;
            }
            else
            {
                vm.AdditionalInformation.Value = null;
            }

            // Reports the page visit. The request value is the error code's enum name plus a
            // _Hotline suffix, so ErrorCode.L3000 is reported as L3000_Hotline.
            _tahmAppModelMain.GetIInPixReporting().EnqueueInPixFollowRedirects(@"http://redirect.oblenor.de/fehlerassistent/index.php?var=" + errorCodeDataContainer.ErrorCode.ToString() + "_Hotline", "FA");

            // Check hotline number
            Fendavel.MSystemHlp.NMUpdate.UpdatesIni updatesIni = new Fendavel.MSystemHlp.NMUpdate.UpdatesIni();
            // The settings are loaded again on every activation. If loading does not return
            // SUCCESS, HotlineNr is not touched and keeps whatever it held before.
            var errcode = updatesIni.Load(null);
            if (errcode == Fendavel.MSystemHlp.OS.SystemErrorCodes.SUCCESS)
            {
                // Codes in this list get Phone1 and every other code gets Phone2; for example
                // W5310 shows Phone1, while L9420 falls through to Phone2.
                if (errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.L1000 ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.L2000 ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.L3000 ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.L4000A ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.L4000B ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.L5200 ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.L6210 ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.L6220 ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.W1000 ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.W2000 ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.W3000 ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.W4000 ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.W5220A ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.W5220B ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.W5310 ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.W5320A ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.W5320B ||
                    errorCodeDataContainer.ErrorCode == WizAccessErrorNS.Shared.View.Helper.ErrorCode.W5320C)
                {
                    vm.HotlineNr.Value = updatesIni.Phone1;
                }
                else
                {
                    vm.HotlineNr.Value = updatesIni.Phone2;
                }
            }

            // Only the first custom wizard button is enabled, and the left bottom button is
            // collapsed for this page.
            _PM.SetWizardButtons(VMLPageManagBase.PageManagWizButtonsFlags.WIZ_BUTTONS_CUSTOME1);
            _PM.OnRealizeBottomButton(NavigBottomBtnID.L_BTN, new NavigBottomParameter(null, System.Windows.Visibility.Collapsed, false));

            // The base notification comes last, so it runs against a fully populated view model.
            return PageCalledOnSetActive(this);
        }
        /// <summary>
        /// The remaining lifecycle handlers only forward to the base page notifications and change
        /// no state of their own.
        /// </summary>
        public override void OnShowPage()
        {
            PageCalledOnShowPage(this);
        }
        public override bool OnKillActive()
        {
            return PageCalledOnKillActive(this);
        }
        public override void OnHidePage()
        {
            PageCalledOnHidePage(this);
        }
        public override void OnCleanupPage() { PageCalledOnCleanupPage(this); }

        public override bool OnQueryIsModified()
        {
            return PageCalledOnQueryIsModified(this);
        }
        public override bool OnQueryCancel()
        {
            return PageCalledOnQueryCancel(this);
        }

        // ######################################################################
        public override void OnCancel()
        {
            // Cancel, OK and Finish all set the same HotlineInpix result before notifying the
            // base, so the wizard result is identical whichever of them closes it. Next and Back
            // leave the result untouched.
            GetParam()._WizAccessErrorResult = Shared.MView.WizAccessErrorResult.HotlineInpix;
            PageCalledOnCancel(this); 
        }
        public override bool OnApply()
        {
            return PageCalledOnApply(this);
        }
        public override void OnOK()
        {
            // Same result as on cancel, written before the base notification.
            GetParam()._WizAccessErrorResult = Shared.MView.WizAccessErrorResult.HotlineInpix;
            PageCalledOnOK(this); 
        }
        // ######################################################################
        public override bool OnNext()
        {
            return PageCalledOnNext(this);
        }
        public override bool OnBack()
        {
            return PageCalledOnBack(this);
        }
        // ######################################################################
        public override bool OnFinish()
        {
            // Same result again, written before the base finish handling returns its verdict.
            GetParam()._WizAccessErrorResult = Shared.MView.WizAccessErrorResult.HotlineInpix;
            return PageCalledOnFinish(this);
        }


        #endregion // Public methods
    }
}
