/*
 * The diagnosis codes (L = LAN, W = WLAN) and the values that the error-code resources hold for
 * each of them, with the container that ErrorCodeDataGenerator fills from those resources.
 */
using System.Windows.Documents;

namespace WizAccessErrorNS.Shared.View.Helper
{
    public enum ErrorCode
    {
        INIT,
        L0000, L1000, L2000, L3000, L4000A, L4000B, L5200, L6210, L6220, L6330, L7200, L7310B,
        L8000A, L8100, L8110, L8200, L9100, L9310, L9410B, L9420, L9421, L9422, L9423,
        W0000, W1000, W2000, W3000, W4000, W5220A, W5220B, W5310, W5320A, W5320B, W5320C, W5330,
        W6200, W6310B, W7000A, W7100, W7110, W7200, W8100, W8310, W8410B, W8420, W8421, W8422, W8423
    }

    /// <summary>The resources hold Status_Okay or Problem; the container holds OK, Problem or Failed.</summary>
    public enum ErrorStateImage
    {
        Status_Okay = 0,
        OK = 1,
        Problem = 2,
        Failed = 3
    }

    /// <summary>The resources hold Cross or ExclamationMark; Cross is shown as X.</summary>
    public enum ErrorMessageImage
    {
        Cross = 0,
        X = 1,
        ExclamationMark = 2,
        Success = 3
    }

    /// <summary>Where the connection from the PC to the internet breaks.</summary>
    public enum AECState
    {
        HardwareError = 0,
        NoRouterNoInet = 1,
        RouterErrorNoInet = 2,
        RouterOKNoInet = 3,
        RASNotConnectedNoInet = 4,
        Inet = 5
    }

    public class ErrorCodeDataContainer
    {
        public ErrorCodeDataContainer(ErrorCode code)
        {
            ErrorCode = code;
        }

        public ErrorCode ErrorCode { get; private set; }
        public ErrorStateImage ErrorStateImage { get; set; }
        public AECState AccessErrorControlState { get; set; }
        public ErrorMessageImage ErrorMessageImage { get; set; }
        public string ErrorMessage { get; set; }
        public string SolutionHeader { get; set; }
        public string SolutionText { get; set; }
        public FlowDocument SolutionDetails { get; set; }
        public string Routermodel { get; set; }
        public string WLANProfileName { get; set; }
        public string RouterLastAuthErrorInfo { get; set; }
        public string RouterLastConnectionError { get; set; }
    }
}
