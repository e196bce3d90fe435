///-------------------------------------------------------------------------------------------------
// file:	PageResult\VMLPageResult.cs
//
// summary:	Implements the vmlpage result class 
///-------------------------------------------------------------------------------------------------

using System;
using System.Windows;
using Fendavel.MInfraIS2.Info;
using MCommon;
using MVShared.Model;
using MVShared.MView.BaseClasses;
using MVShared.MView.Helper;
using MVShared.View.Helper;
using WizAccessErrorNS.Shared.Model;
using WizAccessErrorNS.Shared.MView;
using WizAccessErrorNS.Shared.View.Helper;
using DlgMisc;
using System.Windows.Controls;

using MVShared.MView;

namespace WizAccessErrorNS.PageResult
{
    /// <summary>
    /// Result page of the wizard: each activation rebuilds the LAN and WLAN adapter lists sorted by
    /// state, each showing of the page runs the diagnosis behind a progress dialog, and the
    /// resulting error codes are written into the shared WizAccessErrorParameter, added to the
    /// error log and handed to the view model.
    /// </summary>
    public class VMLPageResult : VMLPageBaseEx<VMPageResult, WizAccessErrorParameter>
    {
        #region privat members

        /// <summary>
        /// Written by DlgProgressWorkerThread and read by StartErrorDiagnosis once the progress
        /// dialog call has returned; between runs it keeps the value of the last run.
        /// </summary>
        private bool _errorDiagnosisSuccessfull;
        private MInfraISClientInfoMain _misMain;
        /// <summary>
        /// Error log created in OnInitPage from the path supplied by the application model; each
        /// successful diagnosis adds two entries to it, WLAN first and LAN second.
        /// </summary>
        private PersistentErrorList<ErrorCode> _persErrorList;
        ITAHMAppModelMain _tahmAppModelMain;
        // Adapter Counter member
        int _count_LAN_L3IP_Up;
        /// <summary>
        /// Per-state insertion counters, one set for LAN and one for WLAN;
        /// GetIndex4AdapterStatePrio sums them to find where the next adapter of a state goes, so
        /// OnSetActive resets them to zero before each rebuild of the lists.
        /// </summary>
        int _count_LAN_L3IP_Down;
        int _count_LAN_L2MediaWLan_Down;
        int _count_LAN_Disabled;
        int _count_LAN_Error;
        int _count_LAN_HardwareRemoved;
        int _count_LAN_NotFoundButInDB;
        int _count_LAN_NotInit;
        int _count_WLAN_L3IP_Up;
        int _count_WLAN_L3IP_Down;
        int _count_WLAN_L2MediaWLan_Down;
        int _count_WLAN_Disabled;
        int _count_WLAN_Error;
        int _count_WLAN_HardwareRemoved;
        int _count_WLAN_NotFoundButInDB;
        int _count_WLAN_NotInit;

        #endregion // privat members

        #region overrides of VMLPageBase
        public override void OnInitPage()
        {
            base.OnInitPage();

            // One diagnosis logic object per page initialisation, stored in the parameter so the
            // worker thread, StartErrorDiagnosis and the update methods all work on the same
            // results.
            AccessErrorDiagnosisLogic accessErrLogic = new AccessErrorDiagnosisLogic();
            base.GetParam<WizAccessErrorParameter>().AccessErrorDiagnosisLogic = accessErrLogic;


            // Requires the running WPF Application to implement ITAHMAppModelMain; the as-cast
            // gives null otherwise.
            _tahmAppModelMain = Application.Current as ITAHMAppModelMain;
            string sErrorLogPath = _tahmAppModelMain.GetErrorAssistentErrorLogPath();

            int i = sErrorLogPath.LastIndexOf("\\");
            string sErrorLogDirectory = sErrorLogPath.Substring(0, i);
            _persErrorList = new PersistentErrorList<ErrorCode>(50, _tahmAppModelMain.GetErrorAssistentErrorLogPath(), sErrorLogDirectory);
            
            // open start
            _tahmAppModelMain.GetIInPixReporting().EnqueueInPixFollowRedirects("http://redirect.portal.example/fehlerassistent/index.php?var=" + "FA_Open", "FA");

            // Every override in this region ends by forwarding to its matching PageCalled hook
            // with this page.
            this.PageCalledOnInitPage(this);

        }
        /// <summary>
        /// Rebuilds both adapter lists on each activation and picks the first entry of each as the
        /// selection, which after sorting is the gateway adapter or the adapter with the best
        /// state.
        /// </summary>
        public override bool OnSetActive()
        {
            // Of the wizard buttons, only the hotline page command is enabled on this page.
            _PM.SetWizardButtons(MVShared.MView.BaseClasses.VMLPageManagBase.PageManagWizButtonsFlags.PMWB_isEnabled_CMDHotlinePage);
            // next entry for debugging of lan tuning           
            _PM.OnRealizeBottomButton(NavigBottomBtnID.NBBId_DBG, new NavigBottomParameter(null, System.Windows.Visibility.Collapsed, false, false, false));
                        
            // The lists are cleared first because they are filled by Insert; without this a second
            // activation would add each adapter again.
            vm.LAN_NetworkAdapter.Clear();
            vm.WLAN_NetworkAdapter.Clear();
            vm.DBG_LAN_ErrorItems.Clear();
            vm.DBG_WLAN_ErrorItems.Clear();
            
            _tahmAppModelMain = Application.Current as ITAHMAppModelMain;
            // The info object is fetched again on each activation and provides both the adapter
            // list and the active default gateway used below.
            _misMain = _tahmAppModelMain.GetMInfraISClientInfoMain();

            // It is possible there is no wlan network component for testing. 
            CMIOB_Adapter[] pAdapters = _misMain.GetAdapterList();
            // With no adapter list, the counters are not reset and both lists stay empty, so the
            // default headers below are shown.
            if (pAdapters != null)
            {
                // Reset the LAN counter
                _count_LAN_L3IP_Up = 0;
                _count_LAN_L3IP_Down = 0;
                _count_LAN_L2MediaWLan_Down = 0;
                _count_LAN_Disabled = 0;
                _count_LAN_Error = 0;
                _count_LAN_HardwareRemoved = 0;
                _count_LAN_NotFoundButInDB = 0;
                _count_LAN_NotInit = 0;

                // Reset the WLAN counter
                _count_WLAN_L3IP_Up = 0;
                _count_WLAN_L3IP_Down = 0;
                _count_WLAN_L2MediaWLan_Down = 0;
                _count_WLAN_Disabled = 0;
                _count_WLAN_Error = 0;
                _count_WLAN_HardwareRemoved = 0;
                _count_WLAN_NotFoundButInDB = 0;
                _count_WLAN_NotInit = 0;

                // Filled by GetActiveDefaultGatewayInfo; of these, only pGatewayAdapter is used
                // below, to move the adapter carrying the active default gateway to the top of its
                // list.
                string gatewayIP;
                CMIOB_Adapter pGatewayAdapter;
                CMIOB_Connection pGatewayConnection;
                CMIOB_IPMac pGatewayIpMac;
                bool gatewayAllowActivate;

                // the adapter of the active default gateway is listed first
                bool bIsValidStandardIPAddr = _misMain.GetActiveDefaultGatewayInfo(out gatewayIP,
                    out pGatewayAdapter,
                    out pGatewayConnection,
                    out pGatewayIpMac,
                    out gatewayAllowActivate);

                // Example with a valid gateway: WLAN adapters A (Disabled), B (L3IP_Up, gateway)
                // and C (L3IP_Up) in that order give A at 0, then B at 0 with the up counter at 1,
                // then C at 1, so the list reads B, C, A.
                foreach (CMIOB_Adapter adapter in pAdapters)
                {
                    // Check if the device is ready for testing. 
                    if (adapter.AdapterState != AdapterStateValues.HardwareRemoved &&
                        adapter.AdapterState != AdapterStateValues.NotFoundButInDB &&
                        adapter.AdapterState != AdapterStateValues.NotInit)
                    {
                        // Only adapters whose state is not HardwareRemoved, NotFoundButInDB or
                        // NotInit reach this point, so those branches of GetIndex4AdapterStatePrio
                        // are not taken from here.
                        VMDAdapter item = new VMDAdapter();
                        item.FillFromCMIOB_Adapter(adapter);

                        // The gateway adapter goes to the top.
                        if (bIsValidStandardIPAddr)
                        {
                            if (adapter.IsWlan())
                            {
                                int itemindex = 0;
                                // The gateway adapter is put at index 0 and counted as L3IP_Up
                                // whatever its own state, so later L3IP_Up adapters are inserted
                                // after it.
                                if (adapter.DeviceID == pGatewayAdapter.DeviceID)
                                {
                                    itemindex = 0;
                                    _count_WLAN_L3IP_Up++;
                                }
                                else
                                {
                                    // Any other adapter gets its place from its state; the call
                                    // also raises that state's counter.
                                    itemindex = GetIndex4AdapterStatePrio(adapter.AdapterState, true);
                                }
                                vm.WLAN_NetworkAdapter.Insert(itemindex, item);
                            }
                            else
                            {
                                int itemindex = 0;
                                if (adapter.DeviceID == pGatewayAdapter.DeviceID)
                                {
                                    itemindex = 0;
                                    _count_LAN_L3IP_Up++;
                                }
                                else
                                {
                                    itemindex = GetIndex4AdapterStatePrio(adapter.AdapterState, false);
                                }
                                vm.LAN_NetworkAdapter.Insert(itemindex, item);
                            }
                        }
                        else // otherwise, sort by adapter state only
                        {
                            // Without a valid default gateway, the position depends only on the
                            // adapter state.
                            if (adapter.IsWlan())
                            {
                                vm.WLAN_NetworkAdapter.Insert(GetIndex4AdapterStatePrio(adapter.AdapterState, true), item);
                            }
                            else
                            {
                                vm.LAN_NetworkAdapter.Insert(GetIndex4AdapterStatePrio(adapter.AdapterState, false), item);
                            }
                        }
                    }
                } // foreach (CMIOB_Adapter adapter in pAdapters)
            } // if (pAdapters != null)

            // No adapter shows the default header, exactly one shows it as plain text and more
            // than one shows the selectable list; in the last two cases the first,
            // highest-priority adapter becomes the selection.
            if (vm.LAN_NetworkAdapter.Count == 0)
            {
                vm.LAN_NetworkAdapterDefaultHeaderVisibility.Value = System.Windows.Visibility.Visible;
                vm.LAN_NetworkAdapterTextblockVisibility.Value = System.Windows.Visibility.Collapsed;
                vm.LAN_NetworkAdapterVisibility.Value = System.Windows.Visibility.Collapsed;
            }

            else if (vm.LAN_NetworkAdapter.Count == 1)
            {
                vm.Selected_LAN_NetworkAdapter.Value = vm.LAN_NetworkAdapter[0];
                
                vm.LAN_NetworkAdapterDefaultHeaderVisibility.Value = System.Windows.Visibility.Collapsed;
                vm.LAN_NetworkAdapterTextblockVisibility.Value = System.Windows.Visibility.Visible;
                vm.LAN_NetworkAdapterVisibility.Value = System.Windows.Visibility.Collapsed;                
            }
            else
            {
                vm.Selected_LAN_NetworkAdapter.Value = vm.LAN_NetworkAdapter[0];
                vm.LAN_NetworkAdapterDefaultHeaderVisibility.Value = System.Windows.Visibility.Collapsed;
                vm.LAN_NetworkAdapterVisibility.Value = System.Windows.Visibility.Visible;
                vm.LAN_NetworkAdapterTextblockVisibility.Value = System.Windows.Visibility.Collapsed;
            }

            // The WLAN visibility follows the same three cases as the LAN one above.
            if (vm.WLAN_NetworkAdapter.Count == 0)
            {
                vm.WLAN_NetworkAdapterDefaultHeaderVisibility.Value = System.Windows.Visibility.Visible;
                vm.WLAN_NetworkAdapterTextblockVisibility.Value = System.Windows.Visibility.Collapsed;
                vm.WLAN_NetworkAdapterVisibility.Value = System.Windows.Visibility.Collapsed;
            }

            else if (vm.WLAN_NetworkAdapter.Count == 1)
            {
                vm.Selected_WLAN_NetworkAdapter.Value = vm.WLAN_NetworkAdapter[0];
                vm.WLAN_NetworkAdapterDefaultHeaderVisibility.Value = System.Windows.Visibility.Collapsed;
                vm.WLAN_NetworkAdapterTextblockVisibility.Value = System.Windows.Visibility.Visible;
                vm.WLAN_NetworkAdapterVisibility.Value = System.Windows.Visibility.Collapsed;
            }

            else
            {
                vm.Selected_WLAN_NetworkAdapter.Value = vm.WLAN_NetworkAdapter[0];
                vm.WLAN_NetworkAdapterDefaultHeaderVisibility.Value = System.Windows.Visibility.Collapsed;
                vm.WLAN_NetworkAdapterVisibility.Value = System.Windows.Visibility.Visible;
                vm.WLAN_NetworkAdapterTextblockVisibility.Value = System.Windows.Visibility.Collapsed;
            }
            return this.PageCalledOnSetActive(this);
        }

        /// <summary>
        /// The diagnosis runs again each time the page is shown; the bool returned by
        /// StartErrorDiagnosis is not used here.
        /// </summary>
        public override void OnShowPage()
        {
            #region FehlerDiagnose
            StartErrorDiagnosis();
            #endregion

            this.PageCalledOnShowPage(this);
        }
        public override bool OnKillActive()
        {
            return this.PageCalledOnKillActive(this);
        }
        public override void OnHidePage()
        {
            this.PageCalledOnHidePage(this);
        }
        public override void OnCleanupPage()
        {
            this.PageCalledOnCleanupPage(this);
        }
        public override bool OnQueryIsModified()
        {
            return this.PageCalledOnQueryIsModified(this);
        }
        public override bool OnQueryCancel()
        {
            return this.PageCalledOnQueryCancel(this);
        }
        public override void OnCancel()
        {
            this.PageCalledOnCancel(this);
        }
        public override bool OnApply()
        {
            return this.PageCalledOnApply(this);
        }
        public override void OnOK()
        {
            this.PageCalledOnOK(this);
        }
        public override bool OnNext()
        {
            return this.PageCalledOnNext(this);
        }

        public override bool OnBack()
        {
            return this.PageCalledOnBack(this);
        }

        public override bool OnFinish()
        {
            return this.PageCalledOnFinish(this);
        }
        #endregion // overrides of VMLPageBase


        /// <summary>
        /// Executed when command OnCreateNewWLANConnection is invoked.
        /// </summary>
        public bool OnCreateNewWLANConnection()
        {
            //create new wlan connection
            base.GetParam<WizAccessErrorParameter>()._WizAccessErrorResult = WizAccessErrorResult.StartWizConnection4NewWLAN;

            // The result is stored before the page manager is informed, so it is already in the
            // parameter when the command request is reported as finished.
            _PM.ImformCmdReqFinish();
            return true;
        }
        

        /// <summary>
        /// Starts the error diagnosis.
        /// </summary>
        ///
        /// <returns>
        /// true 
        /// </returns>
        private bool StartErrorDiagnosis()
        {
            // Returns true only when the dialog was not cancelled and the diagnosis succeeded;
            // otherwise the parameter containers, the error log and the view model keep their
            // previous contents.
            bool bResult = false;

            // show other dlg
            DlgTProgress DlgErrDiag = new DlgTProgress();
            
            HelperWindow.SetWndOwnerSafe(DlgErrDiag, _PM.wndOwnable);
            DlgErrDiag.DialogText = "Fehlerdiagnose wird durchgeführt...";
            // The user may cancel; a cancelled run is treated like a failed one below.
            DlgErrDiag.CancelAllowed = true;
            
            DlgProgressSettings dps = new DlgProgressSettings();
            dps.StartIncValue = 0;
            dps.EndIncValue = 100;
        
            // DlgProgressWorkerThread is the work handed to the dialog; Cancelled and
            // _errorDiagnosisSuccessfull are read right after this call returns.
            DlgErrDiag.RunWorkerThread(dps, DlgProgressWorkerThread);
            if (!DlgErrDiag.Cancelled)
            {
                if (_errorDiagnosisSuccessfull)
                {
                    AccessErrorDiagnosisLogic errlogic = GetParam<WizAccessErrorParameter>().AccessErrorDiagnosisLogic;
                    // These defaults, L1000 and W1000, stay in place when no adapter of that kind
                    // is selected, and are still turned into a container and logged.
                    ErrorCode eCodeLan = ErrorCode.L1000;
                    string router_ModelNameLan = string.Empty;
                    string router_LastConnErrorInfoLan = string.Empty;
                    string router_LastAuthErrorInfoLan = string.Empty;
                    // Receives the count returned with the existing DSL connection name and is
                    // copied into _icountPPPoE_DSL_Connection.
                    int icountPPPoEConnections = 0;

                    if (vm.Selected_LAN_NetworkAdapter.Value != null)
                    {
                        // Every LAN value is looked up by the DeviceID of the currently selected
                        // LAN adapter, which OnSetActive set to the first list entry.
                        eCodeLan = errlogic.GetLanErrorCode(vm.Selected_LAN_NetworkAdapter.Value.DeviceID);
                        router_ModelNameLan = errlogic.GetRouterModelName(vm.Selected_LAN_NetworkAdapter.Value.DeviceID);
                        router_LastConnErrorInfoLan = errlogic.GetRouterLastConnctionError(vm.Selected_LAN_NetworkAdapter.Value.DeviceID);
                        router_LastAuthErrorInfoLan = errlogic.GetRouterLastAuthErrorInfo(vm.Selected_LAN_NetworkAdapter.Value.DeviceID);
                        // If a WLAN adapter is also selected, the gateway IP and DSL values set
                        // here are overwritten further down.
                        base.GetParam<WizAccessErrorParameter>()._Current_GatewayIP = errlogic.GetGatewayIP(vm.Selected_LAN_NetworkAdapter.Value.DeviceID);
                        base.GetParam<WizAccessErrorParameter>()._PPPoE_DSL_Connection = errlogic.GetExistingRASDSLConnection(out icountPPPoEConnections);
                        base.GetParam<WizAccessErrorParameter>()._icountPPPoE_DSL_Connection = icountPPPoEConnections;
                    }
                    ErrorCode eCodeWLan = ErrorCode.W1000;
                    string router_ModelNameWLan = string.Empty;
                    string router_LastConnErrorInfoWLan = string.Empty;
                    string router_LastAuthErrorInfoWLan = string.Empty;
                    string bestAvailableWLANProfilName = string.Empty;
                    int countWLANProfile = 0;
                    if (vm.Selected_WLAN_NetworkAdapter.Value != null)
                    {
                        eCodeWLan = errlogic.GetWLanErrorCode(vm.Selected_WLAN_NetworkAdapter.Value.DeviceID);
                        router_ModelNameWLan = errlogic.GetRouterModelName(vm.Selected_WLAN_NetworkAdapter.Value.DeviceID);
                        router_LastConnErrorInfoWLan = errlogic.GetRouterLastConnctionError(vm.Selected_WLAN_NetworkAdapter.Value.DeviceID);
                        router_LastAuthErrorInfoWLan = errlogic.GetRouterLastAuthErrorInfo(vm.Selected_WLAN_NetworkAdapter.Value.DeviceID);
                        bestAvailableWLANProfilName = errlogic.GetExistingWLANProfile(vm.Selected_WLAN_NetworkAdapter.Value.DeviceID, out countWLANProfile);
                        base.GetParam<WizAccessErrorParameter>()._Current_GatewayIP = errlogic.GetGatewayIP(vm.Selected_WLAN_NetworkAdapter.Value.DeviceID);
                        base.GetParam<WizAccessErrorParameter>()._PPPoE_DSL_Connection = errlogic.GetExistingRASDSLConnection(out icountPPPoEConnections);
                        base.GetParam<WizAccessErrorParameter>()._icountPPPoE_DSL_Connection = icountPPPoEConnections;
                    }
                    // Written even without a selected WLAN adapter, in that case as an empty
                    // string and 0.
                    base.GetParam<WizAccessErrorParameter>()._bestAvailableWLANProflileName = bestAvailableWLANProfilName;
                    base.GetParam<WizAccessErrorParameter>()._icountWLANProflile = countWLANProfile;
                    // fill ErrorCodeData properties
                    base.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerLAN = ErrorCodeDataGenerator.GenerateData(eCodeLan, false, router_ModelNameLan, router_LastConnErrorInfoLan, string.Empty, router_LastAuthErrorInfoLan);
                    // The bool argument marks the container as WLAN (true) or LAN (false); only
                    // the WLAN container gets the best profile name, the LAN one gets an empty
                    // string.
                    base.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerWLAN = ErrorCodeDataGenerator.GenerateData(eCodeWLan, true, router_ModelNameWLan, router_LastConnErrorInfoWLan, bestAvailableWLANProfilName, router_LastAuthErrorInfoWLan);

                    // add to error persistence
                    string errorMessageWLan = base.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerWLAN.ErrorMessage;
                    
                    // For W8421, W8422 and W8423 the router's last auth error info is appended, so
                    // a message M becomes "M Details: " followed by that info.
                    if (eCodeWLan == ErrorCode.W8421 ||
                        eCodeWLan == ErrorCode.W8422||
                        eCodeWLan == ErrorCode.W8423)
                    {
                        errorMessageWLan = errorMessageWLan + " Details: " + router_LastAuthErrorInfoWLan;
                    }

                    // The WLAN entry is logged before the LAN entry, each with its own
                    // DateTime.Now stamp.
                    _persErrorList.Add(new ErrorInformation<ErrorCode>(DateTime.Now, eCodeWLan, errorMessageWLan));
                   
                    string errorMessageLan = base.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerLAN.ErrorMessage;
                    
                    // The same appending rule applies to the LAN codes L9421, L9422 and L9423.
                    if (eCodeLan == ErrorCode.L9421 ||
                        eCodeLan == ErrorCode.L9422 ||
                        eCodeLan == ErrorCode.L9423)
                    {
                        errorMessageLan = errorMessageLan + " Details: " + router_LastAuthErrorInfoLan;
                    }

                    _persErrorList.Add(new ErrorInformation<ErrorCode>(DateTime.Now, eCodeLan, errorMessageLan));


                    #region new logic - best route controls the background color of the ellipse

                    // check if there is best route
                    // get information if current eCode/deviceID has the best route
                    bool? useLan = null;
                    // Left null when no adapter of that kind is selected, so SetErrorCodeData
                    // receives null instead of a best-route answer.
                    bool? useWLan = null;

                    if (vm.Selected_LAN_NetworkAdapter.Value != null)
                    {
                        // IsBestRoute is asked for each selected adapter separately and its
                        // nullable answer is passed on as it is.
                        useLan = errlogic.IsBestRoute(vm.Selected_LAN_NetworkAdapter.Value.DeviceID);
                    }
                    if (vm.Selected_WLAN_NetworkAdapter.Value != null)
                    {
                        useWLan = errlogic.IsBestRoute(vm.Selected_WLAN_NetworkAdapter.Value.DeviceID);
                    }

                    // The bool argument tells SetErrorCodeData which side it updates: false for
                    // LAN, true for WLAN.
                    vm.SetErrorCodeData(base.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerLAN, 
                        false, 
                        useLan);
                    vm.SetErrorCodeData(base.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerWLAN, 
                        true, 
                        useWLan);

                    #endregion // new logic - best route controls the background color of the ellipse

                    vm.expandAlways = true;
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
            }
            else
            {
                bResult = false;
            }


            // Clearing the owner drops the dialog's link to the wizard window once the diagnosis
            // is over.
            DlgErrDiag.Owner = null;
            DlgErrDiag = null;

            return bResult;
        }

        /// <summary>
        /// This is the listener method that implements  DlgProgressWorkerThread. This method is running on a seperate thread.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DlgProgressWorkerThread(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the dialog's worker thread; it reaches the shared logic object through the
            // parameter and stores only the success flag.
            AccessErrorDiagnosisLogic errlogic = GetParam<WizAccessErrorParameter>().AccessErrorDiagnosisLogic;

            // start the diagnosing process

            // clear old entrance
            errlogic._FADiagnosisErrorList = new System.Collections.ArrayList();

            // The error list was replaced just above, so entries from an earlier run do not mix
            // into this one.
            _errorDiagnosisSuccessfull = errlogic.StartDiagnosis();
        }

        #region new LAN WLAN controlling
        /// <summary>
        /// Restart the diagnosis for a specific lan adapter
        /// </summary>
        internal void UpdateLANInformation(string DeviceID)
        {
            // Refreshes the LAN display for another adapter from the logic's stored results;
            // StartDiagnosis is not called here, and neither the error log nor the gateway and DSL
            // values in the parameter are touched.
            AccessErrorDiagnosisLogic errlogic = GetParam<WizAccessErrorParameter>().AccessErrorDiagnosisLogic;

            ErrorCode eCodeLan = errlogic.GetLanErrorCode(DeviceID);

            string router_ModelNameLan = errlogic.GetRouterModelName(DeviceID);
            string router_LastConnErrorInfoLan = errlogic.GetRouterLastConnctionError(DeviceID);
            string router_LastAuthErrorInfoLan = errlogic.GetRouterLastAuthErrorInfo(DeviceID);
            // check if there is best route
            // get information if current eCode/deviceID has the best route
            bool? use = errlogic.IsBestRoute(DeviceID);
            base.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerLAN = ErrorCodeDataGenerator.GenerateData(eCodeLan, false, router_ModelNameLan, router_LastConnErrorInfoLan, string.Empty, router_LastAuthErrorInfoLan);

            // The container in the parameter is replaced before the view model is updated from it.
            vm.SetErrorCodeData(base.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerLAN, false, use);
        }

        /// <summary>
        /// Restart the diagnosis for a specific wlan adapter
        /// </summary>
       internal void UpdateWLANInformation(string DeviceID)
        {
            // Works like UpdateLANInformation for WLAN; the profile count from
            // GetExistingWLANProfile is read but not stored, and _bestAvailableWLANProflileName
            // keeps its value from the last full diagnosis.
            AccessErrorDiagnosisLogic errlogic = GetParam<WizAccessErrorParameter>().AccessErrorDiagnosisLogic;


            ErrorCode eCodeWLan = errlogic.GetWLanErrorCode(DeviceID);

            int countWLANProfile = 0;

            string router_ModelNameWLan = errlogic.GetRouterModelName(DeviceID);

            string router_LastConnErrorInfoWLan = errlogic.GetRouterLastConnctionError(DeviceID);

            string bestAvailableWLANProfilName = errlogic.GetExistingWLANProfile(DeviceID, out countWLANProfile);
            string router_LastAuthErrorInfoWLan = errlogic.GetRouterLastAuthErrorInfo(DeviceID);
            // check if there is best route
            // get information if current eCode/deviceID has the best route
            bool? use = errlogic.IsBestRoute(DeviceID);
            base.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerWLAN = ErrorCodeDataGenerator.GenerateData(eCodeWLan, true, router_ModelNameWLan, router_LastConnErrorInfoWLan, bestAvailableWLANProfilName, router_LastAuthErrorInfoWLan);

            vm.SetErrorCodeData(base.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerWLAN, true, use);
        }
        #endregion // new LAN WLAN controlling

        /// <summary>
        /// Gets the index for adapter priority used to
        /// sort the adapters
        /// </summary>
        /// <param name="AdapterState"></param>
        /// <returns></returns>
        internal int GetIndex4AdapterStatePrio(AdapterStateValues AdapterState, bool wlan)
        {
            // Adapters are kept in bands ordered L3IP_Up, Media_Wlan_Down,
            // Additional_Contacting3IP, Disabled, Error, HardwareRemoved, NotFoundButInDB,
            // NotInit; the index returned is the sum of the counters of this band and all bands
            // before it, i.e. the end of its band, and that band's counter is then raised.
            // Example: Up gives 0, then Disabled gives 1, then Media_Wlan_Down gives 1+0=1, so the
            // list reads Up, Media_Wlan_Down, Disabled.
            int itemIndex = 0;

            if (AdapterState == AdapterStateValues.L3IP_Up)
            {
                if (wlan)
                {
                    itemIndex = _count_WLAN_L3IP_Up;
                    // Within a band each new adapter goes after those already in it, e.g. the
                    // third L3IP_Up adapter gets index 2.
                    _count_WLAN_L3IP_Up = _count_WLAN_L3IP_Up + 1;

                }
                else
                {
                    itemIndex = _count_LAN_L3IP_Up;
                    _count_LAN_L3IP_Up = _count_LAN_L3IP_Up + 1;
                }
            }
            else if (AdapterState == AdapterStateValues.Media_Wlan_Down)
            {
                if (wlan)
                {
                    itemIndex = _count_WLAN_L3IP_Up + _count_WLAN_L2MediaWLan_Down;
                    _count_WLAN_L2MediaWLan_Down = _count_WLAN_L2MediaWLan_Down + 1;
                }
                else
                {
                    itemIndex = _count_LAN_L3IP_Up + _count_LAN_L2MediaWLan_Down;
                    _count_LAN_L2MediaWLan_Down = _count_LAN_L2MediaWLan_Down + 1;
                }
            }
            else if (AdapterState == AdapterStateValues.Additional_Contacting3IP)
            {
                if (wlan)
                {
                    // Additional_Contacting3IP adapters are counted in the _L3IP_Down counters.
                    itemIndex = _count_WLAN_L3IP_Up + _count_WLAN_L2MediaWLan_Down + _count_WLAN_L3IP_Down;
                    _count_WLAN_L3IP_Down = _count_WLAN_L3IP_Down + 1;
                }
                else
                {
                    itemIndex = _count_LAN_L3IP_Up + _count_LAN_L2MediaWLan_Down + _count_LAN_L3IP_Down;
                    _count_LAN_L3IP_Down = _count_LAN_L3IP_Down + 1;
                }
            }
            else if (AdapterState == AdapterStateValues.Disabled)
            {
                if (wlan)
                {
                    itemIndex = _count_WLAN_L3IP_Up + _count_WLAN_L2MediaWLan_Down + _count_WLAN_L3IP_Down + _count_WLAN_Disabled;
                    _count_WLAN_Disabled = _count_WLAN_Disabled + 1;
                }
                else
                {
                    itemIndex = _count_LAN_L3IP_Up + _count_LAN_L2MediaWLan_Down + _count_LAN_L3IP_Down + _count_LAN_Disabled;
                    _count_LAN_Disabled = _count_LAN_Disabled + 1;
                }
            }
            else if (AdapterState == AdapterStateValues.Error)
            {
                if (wlan)
                {
                    itemIndex = _count_WLAN_L3IP_Up + _count_WLAN_L2MediaWLan_Down + _count_WLAN_L3IP_Down + _count_WLAN_Disabled + _count_WLAN_Error;
                    _count_WLAN_Error = _count_WLAN_Error + 1;
                }
                else
                {
                    itemIndex = _count_LAN_L3IP_Up + _count_LAN_L2MediaWLan_Down + _count_LAN_L3IP_Down + _count_LAN_Disabled + _count_LAN_Error;
                    _count_LAN_Error = _count_LAN_Error + 1;
                }
            }
            else if (AdapterState == AdapterStateValues.HardwareRemoved)
            {
                if (wlan)
                {
                    itemIndex = _count_WLAN_L3IP_Up + _count_WLAN_L2MediaWLan_Down + _count_WLAN_L3IP_Down + _count_WLAN_Disabled + _count_WLAN_Error + _count_WLAN_HardwareRemoved;
                    _count_WLAN_HardwareRemoved = _count_WLAN_HardwareRemoved + 1;
                }
                else
                {
                    itemIndex = _count_LAN_L3IP_Up + _count_LAN_L2MediaWLan_Down + _count_LAN_L3IP_Down + _count_LAN_Disabled + _count_LAN_Error + _count_LAN_HardwareRemoved;
                    _count_LAN_HardwareRemoved = _count_LAN_HardwareRemoved + 1;
                }
            }
            else if (AdapterState == AdapterStateValues.NotFoundButInDB)
            {
                if (wlan)
                {
                    itemIndex = _count_WLAN_L3IP_Up + _count_WLAN_L2MediaWLan_Down + _count_WLAN_L3IP_Down + _count_WLAN_Disabled + _count_WLAN_Error + _count_WLAN_HardwareRemoved + _count_WLAN_NotFoundButInDB;
                    _count_WLAN_NotFoundButInDB = _count_WLAN_NotFoundButInDB + 1;
                }
                else
                {
                    itemIndex = _count_LAN_L3IP_Up + _count_LAN_L2MediaWLan_Down + _count_LAN_L3IP_Down + _count_LAN_Disabled + _count_LAN_Error + _count_LAN_HardwareRemoved + _count_LAN_NotFoundButInDB;
                    _count_LAN_NotFoundButInDB = _count_LAN_NotFoundButInDB + 1;
                }
            }
            else if (AdapterState == AdapterStateValues.NotInit)
            {
                if (wlan)
                {
                    itemIndex = _count_WLAN_L3IP_Up + _count_WLAN_L2MediaWLan_Down + _count_WLAN_L3IP_Down + _count_WLAN_Disabled + _count_WLAN_Error + _count_WLAN_HardwareRemoved + _count_WLAN_NotFoundButInDB + _count_WLAN_NotInit;
                    _count_WLAN_NotInit = _count_WLAN_NotInit + 1;
                }
                else
                {
                    itemIndex = _count_LAN_L3IP_Up + _count_LAN_L2MediaWLan_Down + _count_LAN_L3IP_Down + _count_LAN_Disabled + _count_LAN_Error + _count_LAN_HardwareRemoved + _count_LAN_NotFoundButInDB + _count_LAN_NotInit;
                    _count_LAN_NotInit = _count_LAN_NotInit + 1;
                }
            }
            // A state not handled above leaves every counter unchanged and returns 0, so such an
            // adapter is inserted at the top of its list.
            return itemIndex;
        }
        /// <summary>
        /// Command OnStartInternet is invoked.
        /// </summary>
        public bool OnStartInternet()
        {
            // start internet
            base.GetParam<WizAccessErrorParameter>()._WizAccessErrorResult = WizAccessErrorResult.BrowserStart;
            // As with the new WLAN connection command, BrowserStart is stored before the page
            // manager is informed.
            _PM.ImformCmdReqFinish();
            return true;
        }


        /// <summary>
        /// Development test mode: the adapter gets the chosen code, and the solution page's
        /// re-checks give it the same code instead of diagnosing.
        /// </summary>
        private void DBGSetErrorCode(string DeviceID, ErrorCode DbgErrorcode)
        {
            AccessErrorDiagnosisLogic errlogic = GetParam<WizAccessErrorParameter>().AccessErrorDiagnosisLogic;
            errlogic._DBGNextErrorCode = DbgErrorcode;
            errlogic.DBGSetNextErrorCode(DeviceID);
            GetParam<WizAccessErrorParameter>().isAccessErrorTestting = true;
        }

        internal void DBGUpdateLANErrorInformation(string DeviceID, ErrorCode DbgErrorcode)
        {
            DBGSetErrorCode(DeviceID, DbgErrorcode);
            UpdateLANInformation(DeviceID);
        }
        internal void DBGUpdateWLANErrorInformation(string DeviceID, ErrorCode DbgErrorcode)
        {
            DBGSetErrorCode(DeviceID, DbgErrorcode);
            UpdateWLANInformation(DeviceID);
        }

    } // class VMLPageResult : VMLPageBaseEx<VMPageResult, WizAccessErrorParameter>
} // namespace WizAccessErrorNS.PageResult
