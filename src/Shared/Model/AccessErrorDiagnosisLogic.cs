/*
 * Diagnoses why there is no internet access. StartDiagnosis reads every adapter that the network
 * information reports, with the active default gateway and what the router told about its line,
 * and records one FADiagnosisErrorClass per adapter in _FADiagnosisErrorList: an L code for a LAN
 * adapter, a W code for a WLAN adapter. The Get methods answer from that list by device ID, so the
 * result and solution pages read the code and its details for the adapter they show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fendavel.MInfraIS2.Info;
using WizAccessErrorNS.Shared.View.Helper;

namespace WizAccessErrorNS.Shared.Model
{
    public class AccessErrorDiagnosisLogic
    {
        /// <summary>Codes for which the solution page offers an action.</summary>
        private static readonly HashSet<ErrorCode> _codesWithSolution = new HashSet<ErrorCode>
        {
            ErrorCode.L3000, ErrorCode.W3000, ErrorCode.L4000A, ErrorCode.L5200, ErrorCode.L6210, ErrorCode.L6220, ErrorCode.L6330,
            ErrorCode.L7200, ErrorCode.L7310B, ErrorCode.L8000A, ErrorCode.L8100, ErrorCode.L8110, ErrorCode.L8200, ErrorCode.L9100,
            ErrorCode.L9310, ErrorCode.L9410B, ErrorCode.L9422, ErrorCode.W4000, ErrorCode.W5310, ErrorCode.W5320C, ErrorCode.W5330,
            ErrorCode.W6200, ErrorCode.W6310B, ErrorCode.W7000A, ErrorCode.W7100, ErrorCode.W7110, ErrorCode.W7200, ErrorCode.W8100,
            ErrorCode.W8310, ErrorCode.W8410B, ErrorCode.W8422
        };

        /// <summary>How many diagnoses in a row found the router's authentication error, per device.</summary>
        private readonly Dictionary<string, int> _authErrorCount = new Dictionary<string, int>();
        private string _bestRouteDeviceID;

        /// <summary>The list of FADiagnosisErrorClass that the last diagnosis filled.</summary>
        public ArrayList _FADiagnosisErrorList = new ArrayList();

        /// <summary>The network information; taken from the application model when not set.</summary>
        public MInfraISClientInfoMain _misMain;

        /// <summary>The RAS phone book searched for DSL connections; the user's one when not set.</summary>
        public string _rasPhoneBookPath;

        /// <summary>Set by check4additionalLANSolutions/WLANSolutions: the code found offers no action.</summary>
        public bool _IsNoSolutionAvailable;

        /// <summary>The code that DBGSetNextErrorCode gives the device in the development test mode.</summary>
        public ErrorCode _DBGNextErrorCode = ErrorCode.INIT;

        public bool StartDiagnosis()
        {
            if (_misMain == null)
            {
                _misMain = GetAppModelClientInfo();
            }
            CMIOB_Adapter[] adapters = _misMain.GetAdapterList();
            if (adapters == null)
            {
                return false;
            }
            string gatewayIP;
            CMIOB_Adapter gatewayAdapter;
            CMIOB_Connection gatewayConnection;
            CMIOB_IPMac gatewayIpMac;
            bool allowActivate;
            _bestRouteDeviceID = _misMain.GetActiveDefaultGatewayInfo(out gatewayIP, out gatewayAdapter, out gatewayConnection, out gatewayIpMac, out allowActivate) ? gatewayAdapter.DeviceID : null;
            int countRAS;
            string rasEntry = GetExistingRASDSLConnection(out countRAS);
            ArrayList list = new ArrayList();
            foreach (CMIOB_Adapter adapter in adapters)
            {
                FADiagnosisErrorClass entry = new FADiagnosisErrorClass();
                entry._DeviceID = adapter.DeviceID;
                entry._isWLAN = adapter.IsWlan();
                entry._GatewayIP = adapter.DefaultIPGatewayIPv4.Length > 0 ? adapter.DefaultIPGatewayIPv4[0] : string.Empty;
                entry._ExistingRASDSLEntry = rasEntry;
                entry._icountPPPoE_DSL_Entries = countRAS;
                entry._icountWLANProflile = adapter.WLANProfiles.Length;
                entry._WLANProflileName = adapter.WLANProfiles.Length > 0 ? adapter.WLANProfiles[0] : string.Empty;
                CMIOB_IPMac router = adapter.GatewayIPMac ?? new CMIOB_IPMac();
                entry._RouterModelName = router.RouterModelName ?? string.Empty;
                entry._RouterLastConnectionErrorString = router.RouterLastConnectionError ?? string.Empty;
                entry._RouterLastAuthErrorInfo = router.RouterLastAuthErrorInfo ?? string.Empty;
                entry._Errorcode = Diagnose(adapter, entry);
                list.Add(entry);
            }
            _FADiagnosisErrorList = list;
            return true;
        }

        private static MInfraISClientInfoMain GetAppModelClientInfo()
        {
            return ((MVShared.Model.ITAHMAppModelMain)System.Windows.Application.Current).GetMInfraISClientInfoMain();
        }

        /// <summary>The rules: from the adapter's state down to its address, gateway and router.</summary>
        private ErrorCode Diagnose(CMIOB_Adapter adapter, FADiagnosisErrorClass entry)
        {
            bool wlan = entry._isWLAN;
            switch (adapter.AdapterState)
            {
                case AdapterStateValues.HardwareRemoved:
                case AdapterStateValues.NotFoundButInDB:
                case AdapterStateValues.NotInit:
                    return wlan ? ErrorCode.W1000 : ErrorCode.L1000;
                case AdapterStateValues.Error:
                    return wlan ? ErrorCode.W2000 : ErrorCode.L2000;
                case AdapterStateValues.Disabled:
                    return wlan ? ErrorCode.W3000 : ErrorCode.L3000;
                case AdapterStateValues.Media_Wlan_Down:
                    if (!wlan) return ErrorCode.L4000A;
                    if (adapter.WLANProfiles.Length == 0) return ErrorCode.W5320C;
                    if (adapter._AdapterState == AdapterStateValues.aswlan_ssidnotfound) return ErrorCode.W5320A;
                    if (adapter._AdapterState == AdapterStateValues.aswlan_profilemissing) return ErrorCode.W5320B;
                    return ErrorCode.W5310;
            }
            bool validIP = adapter.IPAddressIPv4.Any(ip => !ip.StartsWith("169.254.") && ip != "0.0.0.0");
            if (!validIP)
            {
                if (wlan) return adapter.DhcpEnabled ? ErrorCode.W4000 : ErrorCode.W5330;
                return adapter.DhcpEnabled ? ErrorCode.L5200 : ErrorCode.L6330;
            }
            if (adapter.DefaultIPGatewayIPv4.Length == 0)
            {
                if (wlan) return ErrorCode.W5330;
                return entry._icountPPPoE_DSL_Entries > 0 ? ErrorCode.L6220 : ErrorCode.L6210;
            }
            CMIOB_IPMac router = adapter.GatewayIPMac;
            if (router == null || router.RouterInternetConnected != false)
            {
                _authErrorCount.Remove(adapter.DeviceID);
                return wlan ? ErrorCode.W0000 : ErrorCode.L0000;
            }
            if (entry._RouterLastAuthErrorInfo.Length > 0)
            {
                // The same authentication error again leads on: information, then the router's
                // web UI, then the hotline.
                int count;
                _authErrorCount.TryGetValue(adapter.DeviceID, out count);
                _authErrorCount[adapter.DeviceID] = ++count;
                if (count == 1) return wlan ? ErrorCode.W8421 : ErrorCode.L9421;
                if (count == 2) return wlan ? ErrorCode.W8422 : ErrorCode.L9422;
                return wlan ? ErrorCode.W8423 : ErrorCode.L9423;
            }
            if (entry._RouterLastConnectionErrorString.Length > 0) return wlan ? ErrorCode.W8420 : ErrorCode.L9420;
            if (entry._RouterModelName.Length > 0) return wlan ? ErrorCode.W8310 : ErrorCode.L9310;
            return wlan ? ErrorCode.W8100 : ErrorCode.L9100;
        }

        private FADiagnosisErrorClass GetEntry(string deviceID)
        {
            return _FADiagnosisErrorList.OfType<FADiagnosisErrorClass>().FirstOrDefault(e => e._DeviceID == deviceID);
        }

        public ErrorCode GetErrorCode(string deviceID)
        {
            FADiagnosisErrorClass entry = GetEntry(deviceID);
            return entry == null ? ErrorCode.INIT : entry._Errorcode;
        }

        public ErrorCode GetLanErrorCode(string deviceID)
        {
            FADiagnosisErrorClass entry = GetEntry(deviceID);
            return entry == null || entry._isWLAN ? ErrorCode.L1000 : entry._Errorcode;
        }

        public ErrorCode GetWLanErrorCode(string deviceID)
        {
            FADiagnosisErrorClass entry = GetEntry(deviceID);
            return entry == null || !entry._isWLAN ? ErrorCode.W1000 : entry._Errorcode;
        }

        public string GetRouterModelName(string deviceID)
        {
            FADiagnosisErrorClass entry = GetEntry(deviceID);
            return entry == null ? string.Empty : entry._RouterModelName;
        }

        public string GetRouterLastConnctionError(string deviceID)
        {
            FADiagnosisErrorClass entry = GetEntry(deviceID);
            return entry == null ? string.Empty : entry._RouterLastConnectionErrorString;
        }

        public string GetRouterLastAuthErrorInfo(string deviceID)
        {
            FADiagnosisErrorClass entry = GetEntry(deviceID);
            return entry == null ? string.Empty : entry._RouterLastAuthErrorInfo;
        }

        public string GetGatewayIP(string deviceID)
        {
            FADiagnosisErrorClass entry = GetEntry(deviceID);
            return entry == null ? string.Empty : entry._GatewayIP;
        }

        /// <summary>The first entry of the RAS phone book and, through count, how many it holds.</summary>
        public string GetExistingRASDSLConnection(out int count)
        {
            string path = _rasPhoneBookPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Network", "Connections", "Pbk", "rasphone.pbk");
            string[] entries = File.Exists(path)
                ? File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.StartsWith("[") && l.EndsWith("]")).Select(l => l.Trim('[', ']')).ToArray()
                : new string[0];
            count = entries.Length;
            return entries.Length > 0 ? entries[0] : string.Empty;
        }

        public string GetExistingWLANProfile(string deviceID, out int count)
        {
            FADiagnosisErrorClass entry = GetEntry(deviceID);
            count = entry == null ? 0 : entry._icountWLANProflile;
            return entry == null ? string.Empty : entry._WLANProflileName;
        }

        /// <summary>Whether the adapter holds the active default route; null when none is known.</summary>
        public bool? IsBestRoute(string deviceID)
        {
            if (_bestRouteDeviceID == null || GetEntry(deviceID) == null)
            {
                return null;
            }
            return _bestRouteDeviceID == deviceID;
        }

        /// <summary>The category that the hotline shows: L0000 and L4000A give "L 0000" and "L 4000".</summary>
        public string GetErrorCodeCategory(ErrorCode code)
        {
            if (code == ErrorCode.INIT)
            {
                return string.Empty;
            }
            string name = code.ToString();
            return name.Substring(0, 1) + " " + name.Substring(1, 4);
        }

        public void check4additionalLANSolutions(string deviceID)
        {
            _IsNoSolutionAvailable = !_codesWithSolution.Contains(GetLanErrorCode(deviceID));
        }

        public void check4additionalWLANSolutions(string deviceID)
        {
            _IsNoSolutionAvailable = !_codesWithSolution.Contains(GetWLanErrorCode(deviceID));
        }

        /// <summary>Forgets the device's code and its authentication-error history.</summary>
        public void ResetErrorCode(string deviceID)
        {
            FADiagnosisErrorClass entry = GetEntry(deviceID);
            if (entry != null)
            {
                entry._Errorcode = ErrorCode.INIT;
            }
            if (deviceID != null)
            {
                _authErrorCount.Remove(deviceID);
            }
        }

        /// <summary>Development test mode: gives the device the code chosen in _DBGNextErrorCode.</summary>
        public bool DBGSetNextErrorCode(string deviceID)
        {
            if (_DBGNextErrorCode == ErrorCode.INIT)
            {
                return false;
            }
            FADiagnosisErrorClass entry = GetEntry(deviceID);
            if (entry == null)
            {
                entry = new FADiagnosisErrorClass();
                entry._DeviceID = deviceID;
                _FADiagnosisErrorList.Add(entry);
            }
            entry._Errorcode = _DBGNextErrorCode;
            entry._isWLAN = _DBGNextErrorCode.ToString().StartsWith("W");
            return true;
        }
    }
}
