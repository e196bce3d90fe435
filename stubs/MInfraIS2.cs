/*
 * Stand-in for the maker's Fendavel.MInfraIS2.Info library (not served by any registry): network
 * adapter information read from this machine's network interfaces
 * (System.Net.NetworkInformation), with the adapter states mapped from each interface's status,
 * and a callback object that reports adapters whose state changed when the network changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using MCommon;

namespace Fendavel.MInfraIS2.Info
{
    public enum AdapterStateValues
    {
        NotInit,
        L3IP_Up,
        Media_Wlan_Down,
        Additional_Contacting3IP,
        Disabled,
        Error,
        HardwareRemoved,
        NotFoundButInDB,
        asready,
        asconnected,
        asconnecting,
        asdisconnected,
        asdisconnecting,
        asunknown,
        aswlan_ssidnotfound,
        aswlan_profilemissing
    }

    public class CMIOB_Connection
    {
    }

    /// <summary>The gateway (router) of an adapter, with what the router reported about its internet line.</summary>
    public class CMIOB_IPMac
    {
        public string RouterModelName { get; set; }
        public bool? RouterInternetConnected { get; set; }
        public string RouterLastConnectionError { get; set; }
        public string RouterLastAuthErrorInfo { get; set; }
    }

    public class CMIOB_Adapter
    {
        private readonly bool _isWlan;

        public CMIOB_Adapter(string deviceID, bool isWlan)
        {
            DeviceID = deviceID;
            _isWlan = isWlan;
            Guid guid;
            Guid.TryParse(deviceID, out guid);
            wmiGUID = guid;
            IPAddressIPv4 = new string[0];
            DefaultIPGatewayIPv4 = new string[0];
            WLANProfiles = new string[0];
        }

        public string DeviceID { get; private set; }
        public Guid wmiGUID { get; private set; }
        public string Description { get; set; }
        public AdapterStateValues AdapterState { get; set; }
        public AdapterStateValues _AdapterState;
        public AdapterStateValues _LastAdapterState;
        public bool DhcpEnabled { get; set; }
        public string[] IPAddressIPv4 { get; set; }
        public string[] DefaultIPGatewayIPv4 { get; set; }
        public string[] WLANProfiles { get; set; }
        public CMIOB_IPMac GatewayIPMac { get; set; }

        public bool IsWlan()
        {
            return _isWlan;
        }

        /// <summary>Reads one interface and maps its operational status to the adapter states.</summary>
        public static CMIOB_Adapter FromNetworkInterface(NetworkInterface ni)
        {
            CMIOB_Adapter adapter = new CMIOB_Adapter(ni.Id, ni.NetworkInterfaceType == NetworkInterfaceType.Wireless80211);
            adapter.Description = ni.Description;
            IPInterfaceProperties ip = ni.GetIPProperties();
            adapter.IPAddressIPv4 = ip.UnicastAddresses.Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork).Select(a => a.Address.ToString()).ToArray();
            adapter.DefaultIPGatewayIPv4 = ip.GatewayAddresses.Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork).Select(a => a.Address.ToString()).ToArray();
            try
            {
                adapter.DhcpEnabled = ip.GetIPv4Properties().IsDhcpEnabled;
            }
            catch (PlatformNotSupportedException)
            {
            }
            catch (NetworkInformationException)
            {
            }
            if (adapter.IsWlan() && OperatingSystem.IsWindows())
            {
                adapter.WLANProfiles = ReadWLANProfiles(ni.Name);
            }
            bool hasIP = adapter.IPAddressIPv4.Length > 0;
            switch (ni.OperationalStatus)
            {
                case OperationalStatus.Up:
                    adapter.AdapterState = hasIP && adapter.DefaultIPGatewayIPv4.Length > 0 ? AdapterStateValues.L3IP_Up : AdapterStateValues.Additional_Contacting3IP;
                    adapter._AdapterState = hasIP ? AdapterStateValues.asconnected : AdapterStateValues.asconnecting;
                    break;
                case OperationalStatus.Down:
                    adapter.AdapterState = AdapterStateValues.Media_Wlan_Down;
                    adapter._AdapterState = AdapterStateValues.asdisconnected;
                    break;
                case OperationalStatus.NotPresent:
                    adapter.AdapterState = AdapterStateValues.HardwareRemoved;
                    adapter._AdapterState = AdapterStateValues.asunknown;
                    break;
                case OperationalStatus.Unknown:
                    adapter.AdapterState = AdapterStateValues.NotInit;
                    adapter._AdapterState = AdapterStateValues.asunknown;
                    break;
                default:
                    adapter.AdapterState = AdapterStateValues.Error;
                    adapter._AdapterState = AdapterStateValues.asconnecting;
                    break;
            }
            adapter._LastAdapterState = adapter._AdapterState;
            return adapter;
        }

        /// <summary>The profile names that "netsh wlan show profiles" lists for the interface.</summary>
        private static string[] ReadWLANProfiles(string interfaceName)
        {
            ProcessStartInfo start = new ProcessStartInfo("netsh", "wlan show profiles interface=\"" + interfaceName + "\"") { RedirectStandardOutput = true, UseShellExecute = false, CreateNoWindow = true };
            using (Process netsh = Process.Start(start))
            {
                string output = netsh.StandardOutput.ReadToEnd();
                netsh.WaitForExit();
                return output.Split('\n').Where(l => l.Contains(" : ")).Select(l => l.Substring(l.IndexOf(" : ") + 3).Trim()).Where(n => n.Length > 0).ToArray();
            }
        }
    }

    public class MInfraISClientInfoMain
    {
        private readonly CMIOB_Adapter[] _handedAdapters;

        /// <summary>Answers from this machine's network interfaces, read again on every call.</summary>
        public MInfraISClientInfoMain()
        {
        }

        /// <summary>Answers from the adapters handed in instead.</summary>
        public MInfraISClientInfoMain(params CMIOB_Adapter[] adapters)
        {
            _handedAdapters = adapters;
        }

        public CMIOB_Adapter[] GetAdapterList()
        {
            if (_handedAdapters != null)
            {
                return _handedAdapters;
            }
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                .Select(CMIOB_Adapter.FromNetworkInterface).ToArray();
        }

        public CMIOB_Adapter GetAdapter4ID(string deviceID, bool includeAll)
        {
            return GetAdapterList().FirstOrDefault(a => a.DeviceID == deviceID);
        }

        /// <summary>
        /// The active default gateway is the first gateway of the first adapter that is up with an
        /// address and a gateway; false when there is none.
        /// </summary>
        public bool GetActiveDefaultGatewayInfo(out string gatewayIP, out CMIOB_Adapter adapter, out CMIOB_Connection connection, out CMIOB_IPMac ipMac, out bool allowActivate)
        {
            adapter = GetAdapterList().FirstOrDefault(a => a.AdapterState == AdapterStateValues.L3IP_Up && a.DefaultIPGatewayIPv4.Length > 0);
            gatewayIP = adapter == null ? null : adapter.DefaultIPGatewayIPv4[0];
            connection = adapter == null ? null : new CMIOB_Connection();
            ipMac = adapter == null ? null : adapter.GatewayIPMac ?? new CMIOB_IPMac();
            allowActivate = adapter != null;
            return adapter != null;
        }
    }

    public class MInfraISClientInfoCBImpl
    {
        private readonly MInfraISClientInfoMain _infoMain;
        private Dictionary<string, AdapterStateValues> _lastStates;

        public MInfraISClientInfoCBImpl(MInfraISClientInfoMain infoMain)
        {
            _infoMain = infoMain;
            _lastStates = infoMain.GetAdapterList().ToDictionary(a => a.DeviceID, a => a._AdapterState);
            NetworkChange.NetworkAddressChanged += (s, e) => ReportChangedAdapters();
            NetworkChange.NetworkAvailabilityChanged += (s, e) => ReportChangedAdapters();
        }

        public event EventHandler<MISCBCustomEventArgs<CMIOB_Adapter>> InfoCMIOB_Adapter_Changed;

        /// <summary>Raises the event for each adapter whose state differs from the last reading.</summary>
        public void ReportChangedAdapters()
        {
            Dictionary<string, AdapterStateValues> states = new Dictionary<string, AdapterStateValues>();
            foreach (CMIOB_Adapter adapter in _infoMain.GetAdapterList())
            {
                states[adapter.DeviceID] = adapter._AdapterState;
                AdapterStateValues last;
                if (_lastStates.TryGetValue(adapter.DeviceID, out last) && last == adapter._AdapterState)
                {
                    continue;
                }
                adapter._LastAdapterState = _lastStates.ContainsKey(adapter.DeviceID) ? last : AdapterStateValues.asunknown;
                InfoCMIOB_Adapter_Changed?.Invoke(this, new MISCBCustomEventArgs<CMIOB_Adapter>(adapter));
            }
            _lastStates = states;
        }
    }
}
