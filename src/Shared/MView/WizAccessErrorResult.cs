/*
 * What the wizard tells its caller when it closes: the step the caller carries on with.
 */
namespace WizAccessErrorNS.Shared.MView
{
    public enum WizAccessErrorResult
    {
        undefined,
        ErrorInpix,
        HotlineInpix,
        BrowserStart,
        INetAvailable,
        StartWizConnection4New,
        StartWizConnection4NewWLAN,
        StartWizConnection4NewDSL,
        StartOpenGatewayGUI,
        StartAAK,
        LANDSL_RasDial,
        WLAN_Dial,
        WLANSetting,
        LANProblem,
        WLANProblem,
        LANChanged,
        WLANChanged
    }
}
