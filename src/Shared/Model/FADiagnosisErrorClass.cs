/*
 * Carries one diagnosis result as public data with no logic: error code, device and router
 * identification, the router's last error texts, PPPoE/DSL and WLAN profile counts as
 * auto-properties, the existing RAS entry, gateway IP and WLAN flag.
 */
#region Using
using Fendavel.MSystemHlp.LogSys;
using MVShared.MView.Helper;
using WizAccessErrorNS.Shared.View.Helper;
#endregion // Using
namespace WizAccessErrorNS.Shared.Model
{
    public class FADiagnosisErrorClass
    {
        public ErrorCode _Errorcode;
        public string _DeviceID;
        public string _RouterModelName;
        public string _RouterLastConnectionErrorString;
        public string _RouterLastAuthErrorInfo;
        public int _icountPPPoE_DSL_Entries { get; set; }
        public string _ExistingRASDSLEntry;
        public string _GatewayIP;
        public bool _isWLAN;
        public int _icountWLANProflile { get; set; }
        public string _WLANProflileName;

    }
}
