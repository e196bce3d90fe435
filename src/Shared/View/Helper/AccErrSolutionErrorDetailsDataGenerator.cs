/*
 * Data for the error details beside a solution: the code and the connection it was found on.
 */
namespace WizAccessErrorNS.Shared.View.Helper
{
    public class VMDAccErrSolutionErrorDetailsControl
    {
        public ErrorCode ErrorCode { get; set; }
        public bool IsWlan { get; set; }
    }

    internal class AccErrSolutionErrorDetailsDataGenerator
    {
        internal static VMDAccErrSolutionErrorDetailsControl GenerateData(ErrorCode code, bool wlan)
        {
            VMDAccErrSolutionErrorDetailsControl data = new VMDAccErrSolutionErrorDetailsControl();
            data.ErrorCode = code;
            data.IsWlan = wlan;
            return data;
        }
    }
}
