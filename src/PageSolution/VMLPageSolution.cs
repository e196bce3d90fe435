/*
 * Runs the solution step of the access-error wizard. It re-runs the network diagnosis under a
 * cancellable progress dialog, stores the resulting error data in the wizard parameter, and
 * refreshes the page's view model from it. The worker thread that runs the diagnosis blocks on an
 * AutoResetEvent, which the adapter-changed callback sets on the GUI dispatcher, so real adapter
 * state changes pace each re-check. Adapter and DHCP activation follow the same pattern with their
 * own events; _solveSolutionActive and _isAktivateAdapterActive tell the callback which wait to
 * release. The remaining actions store a result code in the parameter and close the wizard so the
 * caller can carry on with that step.
 */
using System;
using MVShared.Model;
using WizAccessErrorNS.Shared.MView;
using WizAccessErrorNS.Shared.View.Helper;
using System.Threading;
using DlgMisc;
using MCommon;
using MCommon.NMNetwAdaptAdminHelper;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using WizAccessErrorNS.Shared.Model;
using Fendavel.MInfraIS2.Info;
using DlgManagerNS;
using System.Windows.Interop;

namespace WizAccessErrorNS.PageSolution
{
    /// <summary>
    /// GetParam returns the WizAccessErrorParameter bound here, and every method below reads and
    /// writes that one object, so device ID, error containers and the final result travel between
    /// this page and its caller through it.
    /// </summary>
    public class VMLPageSolution : MVShared.MView.BaseClasses.VMLPageBaseEx<VMPageSolution, WizAccessErrorParameter>
    {
        /// <summary>
        /// Set by the adapter callback when the tracked adapter leaves a connected, connecting,
        /// disconnected, disconnecting or unknown state, or when an untracked WLAN adapter leaves
        /// the profile-missing or SSID-not-found state. The diagnosis worker waits on it.
        /// </summary>
        AutoResetEvent _autresEventadapterstatechanged = new AutoResetEvent(false);
        /// <summary>
        /// Set by the callback when the adapter reports ready while an adapter activation is
        /// running. DlgProgress_ActivateNetwAdapter_WorkerThread waits on it for at most 500 ms.
        /// </summary>
        AutoResetEvent _autresEventAktivateNetwAdapter = new AutoResetEvent(false);
        /// <summary>
        /// Set by the callback when the adapter reports ready while DHCP activation is running. It
        /// is waited on twice by the DHCP worker.
        /// </summary>
        AutoResetEvent _autresEventAktivateDHCPNetwAdapter = new AutoResetEvent(false);
        private ITAHMAppModelMain _tahmAppModelMain;
        private PersistentErrorList<ErrorCode> _persErrorList;
        /// <summary>
        /// Written on the DHCP worker thread and read on the GUI thread once RunWorkerThread has
        /// returned.
        /// </summary>
        private NMNetwAdaptAdmin_ReturnValues _retActivateDHCPNetwAdapter;
        /// <summary>
        /// Written by the adapter-enable worker. It is read by ActivateNetwAdapter and also by the
        /// DHCP worker, which only waits for readiness when this value is nmnad_ok.
        /// </summary>
        private NMNetwAdaptAdmin_ReturnValues _retActivateNetwAdapter;
        private MInfraISClientInfoCBImpl _misCB;
        /// <summary>
        /// While true, the adapter callback sends ready states to one of the activation events
        /// instead of the diagnosis event.
        /// </summary>
        private bool _solveSolutionActive = false;
        /// <summary>
        /// The device whose events the callback accepts. When it is null, the callback instead
        /// accepts WLAN adapters coming out of profile-missing or SSID-not-found and adopts that
        /// device.
        /// </summary>
        private string _actDeviceID;
        /// <summary>
        /// Set by the diagnosis worker. Check4Problems builds and shows new data only when it is
        /// true.
        /// </summary>
        private bool _errorDiagnosisSuccessfull;
        /// <summary>
        /// Category and code last shown by DisplayGuiData. Check4Problems compares against the
        /// category to decide between redrawing and moving on, and DisplayGuiData uses the code to
        /// spot a change from an error to L0000 or W0000.
        /// </summary>
        private string _LastErrorCategory = null;
        private ErrorCode _LastErrorCode;
        /// <summary>
        /// Selects which activation event the callback sets while _solveSolutionActive is true: the
        /// adapter event when true, the DHCP event when false.
        /// </summary>
        private bool _isAktivateAdapterActive;
        private Dispatcher _guiDispatcher = Dispatcher.CurrentDispatcher;


        public override void OnInitPage()
        {
            base.OnInitPage();
            this._tahmAppModelMain = System.Windows.Application.Current as MVShared.Model.ITAHMAppModelMain;
            this._persErrorList = new PersistentErrorList<ErrorCode>(50, this._tahmAppModelMain.GetErrorAssistentErrorLogPath());

            if (this._tahmAppModelMain != null)
            {
                // Without this callback object no adapter notifications arrive, so every wait in
                // the worker threads simply runs until its timeout.
                this._misCB = this._tahmAppModelMain.GetMInfraISClientInfoCBImpl();
            }

            PageCalledOnInitPage(this);
        }

        public override bool OnSetActive()
        {
            this._PM.SetWizardButtons(MVShared.MView.BaseClasses.VMLPageManagBase.PageManagWizButtonsFlags.normalfinish);
            // The device is captured anew each time the page is shown, because the worker and the
            // callback compare adapter events against it.
            this._actDeviceID = this.GetParam<WizAccessErrorParameter>()._Current_DeviceID;

            if (this._misCB != null)
            {
                // The handler is added here and removed in OnKillActive. Removing a newly created
                // delegate works because delegates compare equal by target and method.
                this._misCB.InfoCMIOB_Adapter_Changed += new EventHandler<MISCBCustomEventArgs<CMIOB_Adapter>>(misCB_InfoCMIOB_Adaper_Changed);
            }

            this._solveSolutionActive = false;

            // The back button is relabelled with the abort text and shown as the alternative
            // button.
            this._PM.OnRealizeBottomButton(MVShared.View.Helper.NavigBottomBtnID.NavigButtonBack,
                    new MVShared.MView.Helper.NavigBottomParameter(this._PM.AbortButtonText,
                                    visibility_back: System.Windows.Visibility.Visible,
                                    isEnabled_back: true, isDefaulted_back: false,
                                    isAlternative_back: true));

            // Shows the container already held in the parameter. No new diagnosis runs here.
            this.DisplayGuiData();
            return PageCalledOnSetActive(this);
        }

        public void BtnBacktoResult()
        {
            // Returns to the Error page, the same target OnBack uses.
            this._PM.SetActivePage((int)WizAccessError_Page.Error, false, true);
        }

        public override void OnShowPage()
        {
            PageCalledOnShowPage(this);
        }

        public override bool OnKillActive()
        {
            // Clearing the details on leaving stops stale solution text from appearing on the next
            // activation.
            this.vm.SolutionDetails.Value = null;
            this._solveSolutionActive = false;
            if (this._misCB != null)
            {
                // Paired with the subscription in OnSetActive, so no adapter events reach this
                // page while it is inactive.
                this._misCB.InfoCMIOB_Adapter_Changed -= new EventHandler<MISCBCustomEventArgs<CMIOB_Adapter>>(misCB_InfoCMIOB_Adaper_Changed);
            }
            return (PageCalledOnKillActive(this));
        }

        public override void OnHidePage()
        {
            PageCalledOnHidePage(this);
        }

        public override void OnCleanupPage()
        {
            this.vm.SolutionDetails.Value = null;
            PageCalledOnCleanupPage(this);
        }

        public override bool OnQueryIsModified()
        {
            return (PageCalledOnQueryIsModified(this));
        }

        public override bool OnQueryCancel()
        {
            return (PageCalledOnQueryCancel(this));
        }

        public override void OnCancel()
        {
            PageCalledOnCancel(this);
        }

        public override bool OnApply()
        {
            return (PageCalledOnApply(this));
        }

        public override void OnOK()
        {
            PageCalledOnOK(this);
        }

        public override bool OnNext()
        {
            // Next re-runs the diagnosis on this page. Check4Problems may switch to the
            // ProblemSolution page by itself, and its return value is ignored here.
            this.Check4Problems();
            return (PageCalledOnNext(this));
        }

        public override bool OnBack()
        {
            // Back always leads to the Error page, whatever page came before.
            this._PM.SetActivePage((int)WizAccessError_Page.Error, false, true);
            return (PageCalledOnBack(this));
        }

        public override bool OnFinish()
        {
            return (PageCalledOnFinish(this));
        }

        /// <summary>
        /// Returns true only when it switched to the ProblemSolution page. A cancel, a failed
        /// diagnosis, and a successful diagnosis that redraws this page all return false.
        /// </summary>
        private bool Check4Problems()
        {
            bool success = false;
            DlgTProgress dlgTProgress = new DlgTProgress();
            MVShared.MView.Helper.HelperWindow.SetWndOwnerSafe(dlgTProgress, this._PM.wndOwnable);
            dlgTProgress.DialogText = "Fehlerdiagnose wird durchgeführt. Dieser Vorgang kann bis zu zwei Minuten dauern.";
            dlgTProgress.CancelAllowed = true;
            DlgProgressSettings dlgTProgressSettings = new DlgProgressSettings();
            dlgTProgressSettings.StartIncValue = 0;
            dlgTProgressSettings.EndIncValue = 100;
            // The lines after this call read _errorDiagnosisSuccessfull and the parameter fields
            // the worker set, so they rely on this call coming back only after the worker has
            // finished or the user has cancelled.
            dlgTProgress.RunWorkerThread(dlgTProgressSettings, this.DlgProgressWorkerThread);

            if (dlgTProgress.Cancelled == false)
            {
                AccessErrorDiagnosisLogic accessErrorDiagnosisLogic = this.GetParam<WizAccessErrorParameter>().AccessErrorDiagnosisLogic;
                // If the diagnosis failed, no data is built or shown and false is returned.
                if (this._errorDiagnosisSuccessfull == true)
                {
                    // Stays INIT when neither the LAN nor the WLAN flag is set, and the category
                    // below is then looked up for INIT.
                    ErrorCode diagnosedErrorCode = ErrorCode.INIT;
                    if (this.GetParam<WizAccessErrorParameter>().Check4LANProblem)
                    {
                        string deviceID = this.GetParam<WizAccessErrorParameter>()._Current_DeviceID;

                        string routerModel = string.Empty;
                        string routerLastConnectError = string.Empty;
                        string routerLastAuthErrorInfo = string.Empty;

                        // determine the error code
                        ErrorCode lanErrorCode = accessErrorDiagnosisLogic.GetLanErrorCode(deviceID);
                        diagnosedErrorCode = lanErrorCode;
                        int icountPPPoEConnections = 0;

                        routerModel = accessErrorDiagnosisLogic.GetRouterModelName(deviceID);
                        routerLastConnectError = accessErrorDiagnosisLogic.GetRouterLastConnctionError(deviceID);
                        routerLastAuthErrorInfo = accessErrorDiagnosisLogic.GetRouterLastAuthErrorInfo(deviceID);
                        // The gateway IP stored here is the fallback that OpenGatewayWebUI and
                        // StartAAK keep when the adapter reports no IPv4 gateway.
                        this.GetParam<WizAccessErrorParameter>()._Current_GatewayIP = accessErrorDiagnosisLogic.GetGatewayIP(deviceID);
                        // The out parameter holds the number of PPPoE connections found, which is
                        // stored next to the chosen connection.
                        this.GetParam<WizAccessErrorParameter>()._PPPoE_DSL_Connection = accessErrorDiagnosisLogic.GetExistingRASDSLConnection(out icountPPPoEConnections);
                        this.GetParam<WizAccessErrorParameter>()._icountPPPoE_DSL_Connection = icountPPPoEConnections;

                        // The WLAN profile name slot gets an empty string in the LAN case; the
                        // WLAN branch passes the best profile found.
                        this.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerLAN = ErrorCodeDataGenerator.GenerateData(lanErrorCode, false, routerModel, routerLastConnectError, string.Empty, routerLastAuthErrorInfo);

                        string strErrorMessage = this.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerLAN.ErrorMessage;
                        // For these authentication codes the router's last auth info is appended
                        // to the logged text, for example "<message> Details: <info>". The view
                        // still shows the container's plain message.
                        if ((lanErrorCode == ErrorCode.L9421) || (lanErrorCode == ErrorCode.L9422) || (lanErrorCode == ErrorCode.L9423))
                        {
                            strErrorMessage = strErrorMessage + " Details: " + routerLastAuthErrorInfo;
                        }
                        // Every evaluated diagnosis is appended to the persistent error list with
                        // the current time.
                        this._persErrorList.Add(new ErrorInformation<ErrorCode>(DateTime.Now, lanErrorCode, strErrorMessage));
                    }
                    else if (this.GetParam<WizAccessErrorParameter>().Check4WLANProblem)
                    {
                        // determine the error code
                        ErrorCode wlanErrorCode = accessErrorDiagnosisLogic.GetWLanErrorCode(this.GetParam<WizAccessErrorParameter>()._Current_DeviceID);
                        diagnosedErrorCode = wlanErrorCode;
                        string deviceID = this.GetParam<WizAccessErrorParameter>()._Current_DeviceID;

                        string routerModel = string.Empty;
                        string routerLastConnectError = string.Empty;
                        int icountPPPoEConnections = 0;
                        string routerLastAuthErrorInfo = string.Empty;
                        int icountWLAN = 0;

                        routerModel = accessErrorDiagnosisLogic.GetRouterModelName(deviceID);
                        routerLastConnectError = accessErrorDiagnosisLogic.GetRouterLastConnctionError(deviceID);
                        routerLastAuthErrorInfo = accessErrorDiagnosisLogic.GetRouterLastAuthErrorInfo(deviceID);
                        this.GetParam<WizAccessErrorParameter>()._PPPoE_DSL_Connection = accessErrorDiagnosisLogic.GetExistingRASDSLConnection(out icountPPPoEConnections);
                        this.GetParam<WizAccessErrorParameter>()._icountPPPoE_DSL_Connection = icountPPPoEConnections;
                        // The out count of WLAN profiles is stored together with the best profile
                        // name, and both are used by later connection steps.
                        string bestAvailableWLANProflileName = accessErrorDiagnosisLogic.GetExistingWLANProfile(deviceID, out icountWLAN);
                        this.GetParam<WizAccessErrorParameter>()._bestAvailableWLANProflileName = bestAvailableWLANProflileName;
                        this.GetParam<WizAccessErrorParameter>()._icountWLANProflile = icountWLAN;

                        this.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerWLAN = ErrorCodeDataGenerator.GenerateData(wlanErrorCode, false, routerModel, routerLastConnectError, bestAvailableWLANProflileName, routerLastAuthErrorInfo);

                        string strErrorMessage = this.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerWLAN.ErrorMessage;
                        if ((wlanErrorCode == ErrorCode.W8421) || (wlanErrorCode == ErrorCode.W8422) || (wlanErrorCode == ErrorCode.W8423))
                        {
                            strErrorMessage = strErrorMessage + " Details: " + routerLastAuthErrorInfo;
                        }
                        this._persErrorList.Add(new ErrorInformation<ErrorCode>(DateTime.Now, wlanErrorCode, strErrorMessage));
                    }
                    string errorCategory = accessErrorDiagnosisLogic.GetErrorCodeCategory(diagnosedErrorCode);
                    // The page stays here and redraws when a solution is available, when the
                    // category changed, or when the result is L0000 or W0000 (no error). Only a
                    // repeated category with no solution leads to ProblemSolution. Example: last
                    // category X, new code again in X, _IsNoSolutionAvailable true, not L0000 or
                    // W0000, so the page switches.
                    if ((accessErrorDiagnosisLogic._IsNoSolutionAvailable == false) || (this._LastErrorCategory != errorCategory) || (diagnosedErrorCode == ErrorCode.L0000) || (diagnosedErrorCode == ErrorCode.W0000))
                    {
                        this.DisplayGuiData();
                    }
                    else
                    {
                        // The dialog is detached from its owner before the page change so it does
                        // not keep the window referenced.
                        dlgTProgress.Owner = null;
                        dlgTProgress = null;
                        this._PM.SetActivePage((int)WizAccessError_Page.ProblemSolution, false, true);
                        return (true);
                    }
                }
            }
            else
            { // if canceled by user
                success = false;
                // Releases the worker's adapter wait; it then sees the cancel and skips the diagnosis.
                this._autresEventadapterstatechanged.Set();
            }

            // Common exit for cancel, failed diagnosis and redraw; success stays false on all of
            // them.
            dlgTProgress.Owner = null;
            dlgTProgress = null;
            return success;
        }

        private void DlgProgressWorkerThread(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            backgroundWorker.ReportProgress(120, "Bitte warten...");

            AccessErrorDiagnosisLogic accessErrorDiagnosisLogic = this.GetParam<WizAccessErrorParameter>().AccessErrorDiagnosisLogic;
            ErrorCode errorCode = ErrorCode.INIT;

            if (this.GetParam<WizAccessErrorParameter>().Check4LANProblem)
            {
                // The device ID is read again from the parameter after the extra solution checks,
                // because it can change meanwhile, for example when the adapter callback adopts a
                // new WLAN device while _actDeviceID is null.
                accessErrorDiagnosisLogic.check4additionalLANSolutions(this._actDeviceID);
                this._actDeviceID = this.GetParam<WizAccessErrorParameter>()._Current_DeviceID;
                errorCode = accessErrorDiagnosisLogic.GetErrorCode(this._actDeviceID);
            }
            else if (this.GetParam<WizAccessErrorParameter>().Check4WLANProblem)
            {
                accessErrorDiagnosisLogic.check4additionalWLANSolutions(this._actDeviceID);
                this._actDeviceID = this.GetParam<WizAccessErrorParameter>()._Current_DeviceID;
                errorCode = accessErrorDiagnosisLogic.GetErrorCode(this._actDeviceID);
            }

            // For the listed codes the worker waits up to 90 s for an adapter change. For L3000,
            // W3000 and W4000 it then waits up to 20 s for a second change and sleeps 10 s only if
            // that change comes. For the other listed codes it sleeps 10 s. Worst case is 90 + 20
            // + 10 = 120 s, matching the two minutes in the dialog text. If the 90 s wait times
            // out, the diagnosis starts at once; after a cancel it is skipped. All other codes
            // sleep a fixed 20 s.
            switch (errorCode)
            {
                case ErrorCode.INIT:
                case ErrorCode.L1000:
                case ErrorCode.L2000:
                case ErrorCode.L3000:
                case ErrorCode.L4000A:
                case ErrorCode.L4000B:
                case ErrorCode.W1000:
                case ErrorCode.W2000:
                case ErrorCode.W3000:
                case ErrorCode.W4000:
                    {
                        // Resetting before the wait throws away signals raised before this
                        // diagnosis began, so only a change from now on counts.
                        this._autresEventadapterstatechanged.Reset();
                        if ((this._autresEventadapterstatechanged.WaitOne(90000, false) == true) && (backgroundWorker.CancellationPending == false))
                        {
                            // Reset again so the second wait counts only a further change.
                            this._autresEventadapterstatechanged.Reset();
                            if ((errorCode == ErrorCode.L3000) || (errorCode == ErrorCode.W3000) || (errorCode == ErrorCode.W4000) || (errorCode == ErrorCode.L5200))
                            {
                                if (this._autresEventadapterstatechanged.WaitOne(20000, false) == true)
                                {
                                    Thread.Sleep(10000);
                                }
                            }
                            else
                            {
                                Thread.Sleep(10000);
                            }
                        }
                    }
                    break;
                default:
                    Thread.Sleep(20000);
                    break;
            }

            // A cancelled worker leaves the shared state to the page the user moved on to.
            if (backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // The result sets _errorDiagnosisSuccessfull, which Check4Problems checks once the
            // dialog returns.
            if (this.GetParam<WizAccessErrorParameter>().isAccessErrorTestting == false)
            {
                this._errorDiagnosisSuccessfull = accessErrorDiagnosisLogic.StartDiagnosis();
            }
            else
            { // development test routine
                this._errorDiagnosisSuccessfull = accessErrorDiagnosisLogic.DBGSetNextErrorCode(this.GetParam<WizAccessErrorParameter>()._Current_DeviceID);
            }
        }

        /// <summary>
        /// Copies the current LAN or WLAN container into the view model (the flag is true for WLAN)
        /// and records its code and category. On a change from an error to L0000 or W0000 it
        /// reports success and leaves only the Close button.
        /// </summary>
        private void DisplayGuiData()
        {
            AccessErrorDiagnosisLogic accessErrorDiagnosisLogic = this.GetParam<WizAccessErrorParameter>().AccessErrorDiagnosisLogic;
            ErrorCodeDataContainer errorCodeDataContainer = null;

            if (this.GetParam<WizAccessErrorParameter>().Check4LANProblem)
            {
                errorCodeDataContainer = this.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerLAN;
                this.vm.SetErrorCodeData(errorCodeDataContainer, false);
            }
            else if (this.GetParam<WizAccessErrorParameter>().Check4WLANProblem)
            {
                errorCodeDataContainer = this.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerWLAN;
                this.vm.SetErrorCodeData(errorCodeDataContainer, true);
            }
            else
            {
                // Reached when neither the LAN nor the WLAN flag is set. The exception propagates
                // out of OnSetActive and the activation actions that call this method.
                throw new NotSupportedException("not set if to solve lan or wlan problem");
            }

            // check for a problem/solution change
            if ((this._LastErrorCode != ErrorCode.L0000) && (this._LastErrorCode != ErrorCode.W0000))
            {
                if ((errorCodeDataContainer.ErrorCode == ErrorCode.W0000) || (errorCodeDataContainer.ErrorCode == ErrorCode.L0000))
                { // it was playing with the settings and everything is fine based upon these settings
                    string reportUrl = "http://redirect.portal.example/fehlerassistent/index.php?var=";

                    // The reported value is the previous code plus "_Success", for example L3000
                    // gives "L3000_Success", sent with the tag "FA".
                    this._tahmAppModelMain.GetIInPixReporting().EnqueueInPixFollowRedirects(reportUrl + this._LastErrorCode.ToString() + "_Success", "FA");

                    // INetAvailable tells the caller the connection now works.
                    this.GetParam<WizAccessErrorParameter>()._WizAccessErrorResult = WizAccessErrorResult.INetAvailable;

                    // Only Close is left and back is hidden, because there is nothing left to fix.
                    this._PM.SetWizardButtons(MVShared.MView.BaseClasses.VMLPageManagBase.PageManagWizButtonsFlags.close);
                    this._PM.OnRealizeBottomButton(MVShared.View.Helper.NavigBottomBtnID.NavigButtonBack,
                        new MVShared.MView.Helper.NavigBottomParameter(null,
                        visibility_back: System.Windows.Visibility.Collapsed,
                        isEnabled_back: false, isDefaulted_back: false,
                        isAlternative_back: false));
                }
            }
            // Updated only after the check above, so that check compares against the code shown
            // before this call.
            this._LastErrorCategory = accessErrorDiagnosisLogic.GetErrorCodeCategory(errorCodeDataContainer.ErrorCode);
            this._LastErrorCode = errorCodeDataContainer.ErrorCode;
            // OpenTcpIpProperties builds its report from this code.
            this.GetParam<WizAccessErrorParameter>()._InpixErrorCode = errorCodeDataContainer.ErrorCode;
        }

        /// <summary>
        /// Notifications are passed to the GUI dispatcher, so the flags and events are handled on
        /// the GUI thread. With no dispatcher the notification is dropped.
        /// </summary>
        private void misCB_InfoCMIOB_Adaper_Changed(object sender, MISCBCustomEventArgs<CMIOB_Adapter> e)
        {
            DispatcherOperationCallback adapterStateChangedCallback = delegate(object d)
            {
                // Accepts events for the tracked device, or, when no device is tracked, events
                // from an adapter whose previous state was WLAN profile missing or SSID not found.
                if ((this._actDeviceID == e.Data.DeviceID) || ((this._actDeviceID == null) && ((e.Data._LastAdapterState == AdapterStateValues.aswlan_profilemissing) || (e.Data._LastAdapterState == AdapterStateValues.aswlan_ssidnotfound))))
                {
                    // During an activation, only the ready state matters. It releases the adapter
                    // or the DHCP wait, depending on _isAktivateAdapterActive.
                    if (this._solveSolutionActive == true)
                    {
                        if (this._isAktivateAdapterActive == true)
                        {
                            if (e.Data.AdapterState == AdapterStateValues.asready)
                            {
                                this._autresEventAktivateNetwAdapter.Set();
                            }
                        }
                        else
                        {
                            if (e.Data.AdapterState == AdapterStateValues.asready)
                            {
                                this._autresEventAktivateDHCPNetwAdapter.Set();
                            }
                        }
                    }
                    else if (((e.Data._LastAdapterState == AdapterStateValues.asconnected) && (e.Data._AdapterState != AdapterStateValues.asconnected))
                        || ((e.Data._LastAdapterState == AdapterStateValues.asconnecting) && (e.Data._AdapterState != AdapterStateValues.asconnecting))
                        || ((e.Data._LastAdapterState == AdapterStateValues.asdisconnected) && (e.Data._AdapterState != AdapterStateValues.asdisconnected))
                        || ((e.Data._LastAdapterState == AdapterStateValues.asdisconnecting) && (e.Data._AdapterState != AdapterStateValues.asdisconnecting))
                        || ((e.Data._LastAdapterState == AdapterStateValues.asunknown) && (e.Data._AdapterState != AdapterStateValues.asunknown))
                        )
                    {
                        this._autresEventadapterstatechanged.Set();
                    }
                    else if (((this._actDeviceID == null) && (e.Data._LastAdapterState == AdapterStateValues.aswlan_ssidnotfound) && (e.Data._AdapterState != AdapterStateValues.aswlan_ssidnotfound))
                        || ((this._actDeviceID == null) && (e.Data._LastAdapterState == AdapterStateValues.aswlan_profilemissing) && (e.Data._AdapterState != AdapterStateValues.aswlan_profilemissing)))
                    {
                        // there is a valid change from a disconnected to a different adapter
                        this.GetParam<WizAccessErrorParameter>()._Current_DeviceID = e.Data.DeviceID;
                        this._autresEventadapterstatechanged.Set();
                    }
                }

                return null;
            };

            if (this._guiDispatcher != null)
            {
                this._guiDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                    adapterStateChangedCallback, null);
            }
        }


        /// <summary>
        /// Sets both flags before the worker starts so the callback routes ready states to the
        /// activation event. On nmnad_ok it re-runs the diagnosis and redisplays; on any other
        /// value it shows the error. The worker clears _solveSolutionActive after a successful
        /// enable, so during Check4Problems the callback feeds the diagnosis wait again.
        /// </summary>
        public void ActivateNetwAdapter()
        {
            this._isAktivateAdapterActive = true;
            this._solveSolutionActive = true;
            DlgTProgress dlgTProgress = new DlgTProgress();
            dlgTProgress.CancelAllowed = true;
            dlgTProgress.Title = "Netzmanger";
            dlgTProgress.DialogText = "Der Adapter wird aktiviert...";

            DlgProgressSettings dlgTProgressSettings = new DlgProgressSettings();
            dlgTProgressSettings.StartIncValue = 0;
            dlgTProgressSettings.EndIncValue = 100;
            dlgTProgress.RunWorkerThread(dlgTProgressSettings, this.DlgProgress_ActivateNetwAdapter_WorkerThread);

            if (dlgTProgress.Cancelled == false)
            {
                if (this._retActivateNetwAdapter == NMNetwAdaptAdmin_ReturnValues.nmnad_ok)
                {
                    this.Check4Problems();
                    this.DisplayGuiData();
                }
                else
                {
                    this._tahmAppModelMain.MessageBox(this._PM.wndOwnable, "Netzmanger", "Der Adapter konnte nicht aktiviert werden! Fehler " + this._retActivateNetwAdapter.ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            // Cleared on every path, including cancel, so later adapter events go back to the
            // diagnosis wait.
            this._solveSolutionActive = false;
        }

        private void DlgProgress_ActivateNetwAdapter_WorkerThread(object sender, DoWorkEventArgs e)
        {
            MInfraISClientInfoMain misMain = this._tahmAppModelMain.GetMInfraISClientInfoMain();
            // The adapter is looked up by the tracked device, and its WMI GUID identifies it to
            // the enable call.
            CMIOB_Adapter activeKnownNetworkInterface = misMain.GetAdapter4ID(this._actDeviceID, true);
            bool aenable = true;

            this._retActivateNetwAdapter = NMNetwAdaptAdminHelper.EnableNWAdapter(aenable, activeKnownNetworkInterface.wmiGUID.ToString());
            if (this._retActivateNetwAdapter == NMNetwAdaptAdmin_ReturnValues.nmnad_ok)
            {
                // Gives the adapter at most 500 ms to report ready. The outcome of the wait does
                // not change the result.
                if (this._autresEventAktivateNetwAdapter.WaitOne(500, false) == true)
                {
                    this._autresEventAktivateNetwAdapter.Reset();
                }
                this._solveSolutionActive = false;
            }
        }


        /// <summary>
        /// Works like ActivateNetwAdapter, except that _isAktivateAdapterActive is false so ready
        /// states release the DHCP event. _solveSolutionActive is cleared before Check4Problems, so
        /// diagnosis waits receive adapter changes.
        /// </summary>
        public void ActivateDHCP4NetwAdapter()
        {
            this._isAktivateAdapterActive = false;
            this._solveSolutionActive = true;
            DlgTProgress dlgTProgress = new DlgTProgress();
            dlgTProgress.CancelAllowed = true;
            dlgTProgress.Title = "Netzmanger";
            dlgTProgress.DialogText = "\"IP-Adresse automatisch beziehen\" wird aktiviert...";

            DlgProgressSettings dlgTProgressSettings = new DlgProgressSettings();
            dlgTProgressSettings.StartIncValue = 0;
            dlgTProgressSettings.EndIncValue = 100;
            dlgTProgress.RunWorkerThread(dlgTProgressSettings, this.DlgProgress_ActivateDHCP4NetwAdapter_WorkerThread);

            if (dlgTProgress.Cancelled == false)
            {
                if (this._retActivateDHCPNetwAdapter == NMNetwAdaptAdmin_ReturnValues.nmnad_ok)
                {
                    this._solveSolutionActive = false;
                    this.Check4Problems();
                    this.DisplayGuiData();
                }
                else
                {
                    this._tahmAppModelMain.MessageBox(this._PM.wndOwnable, "Netzmanger", "Das automatische Beziehen der IP-Addresse konnte nicht aktiviert werden! Fehler " + this._retActivateDHCPNetwAdapter.ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            this._solveSolutionActive = false;
        }

        private void DlgProgress_ActivateDHCP4NetwAdapter_WorkerThread(object sender, DoWorkEventArgs e)
        {
            bool aenable = true;

            // DHCP is switched on for the tracked device ID directly; no adapter lookup is needed.
            this._retActivateDHCPNetwAdapter = NMNetwAdaptAdminHelper.EnableNWAdapterDHCP(aenable, this._actDeviceID);
            if (this._retActivateDHCPNetwAdapter == NMNetwAdaptAdmin_ReturnValues.nmnad_ok)
            {
                // The waits run only if the last adapter enable also returned nmnad_ok. The worker
                // then waits up to 10 s for a first ready signal and, if it comes, up to 30 s for
                // a second, 40 s at most.
                if (this._retActivateNetwAdapter == NMNetwAdaptAdmin_ReturnValues.nmnad_ok)
                {
                    if (this._autresEventAktivateDHCPNetwAdapter.WaitOne(10000, false) == true)
                    {
                        if (this._autresEventAktivateDHCPNetwAdapter.WaitOne(30000, false) == true)
                        {
                            this._autresEventAktivateDHCPNetwAdapter.Reset();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the adapter's first IPv4 gateway when there is one, otherwise keeps the gateway
        /// stored by the last diagnosis. It then closes the wizard with a result asking the caller
        /// to open the router's web interface. Nothing happens when the app model is missing.
        /// </summary>
        public void OpenGatewayWebUI()
        {
            string deviceID = this.GetParam<WizAccessErrorParameter>()._Current_DeviceID;
            MInfraISClientInfoMain misMain = null;
            if (this._tahmAppModelMain != null)
            {
                misMain = this._tahmAppModelMain.GetMInfraISClientInfoMain();
                CMIOB_Adapter activeKnownNetworkInterface = misMain.GetAdapter4ID(deviceID, true);
                if ((activeKnownNetworkInterface.DefaultIPGatewayIPv4 != null) && (activeKnownNetworkInterface.DefaultIPGatewayIPv4.Length > 0))
                {
                    this.GetParam<WizAccessErrorParameter>()._Current_GatewayIP = activeKnownNetworkInterface.DefaultIPGatewayIPv4[0];
                }

                this.GetParam<WizAccessErrorParameter>()._WizAccessErrorResult = WizAccessErrorResult.StartOpenGatewayGUI;
                this._PM.CloseWizWithCleanup(MVShared.MView.Helper.WizCloseState.returnandcontinue);
            }
        }

        public void OpenTcpIpProperties()
        {
            // The report is queued before the dialog opens, tagged with the last shown error code
            // and "_OpenTCP_IP_Dialog".
            string reportUrl = "http://redirect.portal.example/fehlerassistent/index.php?var=";
            this._tahmAppModelMain.GetIInPixReporting().EnqueueInPixFollowRedirects(reportUrl + this.GetParam<WizAccessErrorParameter>()._InpixErrorCode.ToString() + "_OpenTCP_IP_Dialog", "FA");

            MInfraISClientInfoMain misMain = this._tahmAppModelMain.GetMInfraISClientInfoMain();
            if (misMain != null)
            {
                string deviceID = this.GetParam<WizAccessErrorParameter>()._Current_DeviceID;
                CMIOB_Adapter activeKnownNetworkInterface = misMain.GetAdapter4ID(deviceID, true);
                string deviceGUID = activeKnownNetworkInterface.wmiGUID.ToString();
                WindowInteropHelper wndHelper = new WindowInteropHelper(this._PM.wndOwnable);
                // The parent window handle is passed as its decimal string form.
                string parentHandle = wndHelper.Handle.ToString();
                NMNetwAdaptAdminHelper.OpenTCPIPPropertiesDialog(deviceGUID, parentHandle);
            }
        }


        /// <summary>
        /// Same gateway handling as OpenGatewayWebUI, but the caller receives StartAAK as the
        /// result.
        /// </summary>
        public void StartAAK()
        {
            string deviceID = this.GetParam<WizAccessErrorParameter>()._Current_DeviceID;
            MInfraISClientInfoMain misMain = null;
            if (this._tahmAppModelMain != null)
            {
                misMain = this._tahmAppModelMain.GetMInfraISClientInfoMain();
                CMIOB_Adapter activeKnownNetworkInterface = misMain.GetAdapter4ID(deviceID, true);
                if ((activeKnownNetworkInterface.DefaultIPGatewayIPv4 != null) && (activeKnownNetworkInterface.DefaultIPGatewayIPv4.Length > 0))
                {
                    this.GetParam<WizAccessErrorParameter>()._Current_GatewayIP = activeKnownNetworkInterface.DefaultIPGatewayIPv4[0];
                }

                this.GetParam<WizAccessErrorParameter>()._WizAccessErrorResult = WizAccessErrorResult.StartAAK;
                this._PM.CloseWizWithCleanup(MVShared.MView.Helper.WizCloseState.returnandcontinue);
            }
        }

        /// <summary>
        /// Each of the following actions only stores its result code and closes the wizard with
        /// returnandcontinue, leaving the actual step to the caller.
        /// </summary>
        public void StartRASDialing()
        {
            if (this._tahmAppModelMain != null)
            {
                this.GetParam<WizAccessErrorParameter>()._WizAccessErrorResult = WizAccessErrorResult.LANDSL_RasDial;
                this._PM.CloseWizWithCleanup(MVShared.MView.Helper.WizCloseState.returnandcontinue);
            }
        }

        public void StartWLANDialing()
        {
            this.GetParam<WizAccessErrorParameter>()._WizAccessErrorResult = WizAccessErrorResult.WLAN_Dial;
            this._PM.CloseWizWithCleanup(MVShared.MView.Helper.WizCloseState.returnandcontinue);
        }

        public void StartWizConnCnfNew()
        {
            if (this._tahmAppModelMain != null)
            {
                this.GetParam<WizAccessErrorParameter>()._WizAccessErrorResult = WizAccessErrorResult.StartWizConnection4New;
                this._PM.CloseWizWithCleanup(MVShared.MView.Helper.WizCloseState.returnandcontinue);
            }
        }

        public void StartWizConnCnfNewWLAN()
        {
            if (this._tahmAppModelMain != null)
            {
                this.GetParam<WizAccessErrorParameter>()._WizAccessErrorResult = WizAccessErrorResult.StartWizConnection4NewWLAN;
                this._PM.CloseWizWithCleanup(MVShared.MView.Helper.WizCloseState.returnandcontinue);
            }
        }

        public void StartWizConnCnfNewDSL()
        {
            if (this._tahmAppModelMain != null)
            {
                this.GetParam<WizAccessErrorParameter>()._WizAccessErrorResult = WizAccessErrorResult.StartWizConnection4NewDSL;
                this._PM.CloseWizWithCleanup(MVShared.MView.Helper.WizCloseState.returnandcontinue);
            }
        }

        /// <summary>
        /// IPInfoGather and ErrorAssitant leave the page unchanged. Any other choice resets the
        /// stored error code for the tracked device and runs the diagnosis again.
        /// </summary>
        public void ShowGrafic(bool bWLAN)
        {
            DlgRouterWiringSelectorResult dlgRouterWiringSelectorResult = DlgRouterWiringSelector.Show(this._PM.wndOwnable, bWLAN);

            if (dlgRouterWiringSelectorResult != DlgRouterWiringSelectorResult.IPInfoGather)
            {
                if (dlgRouterWiringSelectorResult == DlgRouterWiringSelectorResult.ErrorAssitant)
                {
                    return;
                }
                // do an error recheck if user needs to return to assistent
                this.GetParam<WizAccessErrorParameter>().AccessErrorDiagnosisLogic.ResetErrorCode(this._actDeviceID);
                this.Check4Problems();
            }
        }
    }
}
