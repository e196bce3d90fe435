///-------------------------------------------------------------------------------------------------
// file:	Shared\MView\WizAccessErrorParameter.cs
//
// summary:	Implements the wizard parameter class 
///-------------------------------------------------------------------------------------------------

using System.Security.Cryptography;

using MVShared.MView.BaseClasses;
using WizAccessErrorNS.Shared;
using MVShared.MView;
using MVShared.MView.Model;
using MCommon;
using WizAccessErrorNS.Shared.View.Helper;
using WizAccessErrorNS.Shared.Model;

namespace WizAccessErrorNS.Shared.MView
{
    /// <summary>
    /// Carries state between the wizard pages; in the shown code the result page fills the
    /// diagnosis values and containers here, and stores the result chosen by the user's command.
    /// </summary>
    public class WizAccessErrorParameter : ParameterBase
    {
        #region public data
        public ErrorCode _InpixErrorCode;
        #endregion //public data
        public WizAccessErrorParameter()
        {
            // Stays undefined until a command sets it: OnCreateNewWLANConnection sets
            // StartWizConnection4NewWLAN and OnStartInternet sets BrowserStart.
            _WizAccessErrorResult = WizAccessErrorResult.undefined;
        }

        /// <summary>
        /// Records the result of the wizard, which the caller reads when the wizard closes.
        /// </summary>
        public void setWizAccessErrorChangedWizMode(WizAccessErrorResult result)
        {
            _WizAccessErrorResult = result;
        }

        #region public properties
        public string _Current_DeviceID
        {
            get;
            set;
        }
        /// <summary>
        /// Returns a value indicating DiagnosicsMode selected
        /// </summary>
        public bool isAccessErrorTestting
        {
            get;
            set;
        }
        /// <summary>
        /// Written together with _icountWLANProflile after each successful diagnosis, from
        /// GetExistingWLANProfile; both are set to an empty string and 0 when no WLAN adapter was
        /// selected.
        /// </summary>
        public string _bestAvailableWLANProflileName
        {
            get;
            set;
        }

        public int _icountWLANProflile
        {
            get;
            set;
        }
        /// <summary>
        /// When both a LAN and a WLAN adapter are selected, the LAN gateway IP is written first and
        /// then overwritten by the WLAN one.
        /// </summary>
        public string _Current_GatewayIP
        {
            get;
            set;
        }
        public string _PPPoE_DSL_Connection
        {
            get;
            set;
        }
        /// <summary>
        /// Holds the count that GetExistingRASDSLConnection returns through its out parameter, next
        /// to the connection name kept in _PPPoE_DSL_Connection.
        /// </summary>
        public int _icountPPPoE_DSL_Connection
        {
            get;
            set;
        }
        public WizAccessErrorResult _WizAccessErrorResult
        {
            get;
            set;
        }
        public string _Current_TR64RouterModelName
        {
            get;
            set;
        }
        
        /// <summary>
        /// Check4LANProblem
        /// </summary>
        public bool Check4LANProblem
        {
            get;
            set;
        }

        /// <summary>
        /// is set by vmlpage 
        /// </summary>
        public bool Check4WLANProblem
        {
            get;
            set;
        }

        /// <summary>
        /// AccessErrorDiagnosisLogic
        /// </summary>
        public AccessErrorDiagnosisLogic AccessErrorDiagnosisLogic
        {
            // Created in the result page's OnInitPage and shared by its diagnosis worker thread,
            // StartErrorDiagnosis and the per-adapter update methods.
            get;
            set;
        }

        /// <summary>
        /// This container is filled in onshowpage as soon as the user is showed the pageresult page. Is filled with the required
        /// content
        /// </summary>
        public ErrorCodeDataContainer ErrorCodeDataContainerLAN
        {
            // Both containers are only filled when the diagnosis was neither cancelled nor failed,
            // so they stay null until the first successful run; UpdateLANInformation and
            // UpdateWLANInformation replace the matching one.
            get;
            set;
        }
        /// <summary>
        /// This container is filled in onshowpage as soon as the user is showed the pageresult page. Is filled with the required
        /// content
        /// </summary>
        public ErrorCodeDataContainer ErrorCodeDataContainerWLAN
        {
            get;
            set;
        }
        #endregion // public properties
    } // class WizAccessErrorParameter : ParameterBase
} // namespace WizAccessErrorNS.Shared.MView
