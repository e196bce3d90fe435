/*
 * Data for the access-error control, the chain PC - router - internet of one connection: which
 * links of the chain work for a given AECState.
 */
namespace WizAccessErrorNS.Shared.View.Helper
{
    public class VMDAccessErrorControl
    {
        public AECState State { get; set; }
        public bool IsWlan { get; set; }
        public bool AdapterOK { get; set; }
        public bool RouterOK { get; set; }
        public bool InternetOK { get; set; }
    }

    internal class AccessErrorControlDataGenerator
    {
        internal static VMDAccessErrorControl GenerateData(AECState state, bool wlan)
        {
            VMDAccessErrorControl data = new VMDAccessErrorControl();
            data.State = state;
            data.IsWlan = wlan;
            data.AdapterOK = state != AECState.HardwareError;
            data.RouterOK = state == AECState.RouterOKNoInet || state == AECState.RASNotConnectedNoInet || state == AECState.Inet;
            data.InternetOK = state == AECState.Inet;
            return data;
        }
    }
}
