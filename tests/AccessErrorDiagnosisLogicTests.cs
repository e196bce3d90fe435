/*
 * Drives AccessErrorDiagnosisLogic with hand-built adapter lists and checks the error codes, best
 * route and router details it reports per adapter ID. Most tests build CMIOB_Adapter objects
 * through Adapter, wrap them in an MInfraISClientInfoMain, set a phone book path, run
 * StartDiagnosis and then query results by adapter ID. The router test reuses one instance over
 * several StartDiagnosis calls, because the expected code for unchanged input moves on from pass
 * to pass until ResetErrorCode is called. The last two tests use the logic without any diagnosis
 * pass.
 */
using Fendavel.MInfraIS2.Info;
using WizAccessErrorNS.Shared.Model;
using WizAccessErrorNS.Shared.View.Helper;
using Xunit;

public class AccessErrorDiagnosisLogicTests
{
    /// <summary>
    /// DHCP is always on here. A null ip or gateway becomes an empty array rather than null, so an
    /// adapter with no address still has lists to read.
    /// </summary>
    private static CMIOB_Adapter Adapter(string id, bool wlan, AdapterStateValues state, string ip = null, string gateway = null)
    {
        CMIOB_Adapter adapter = new CMIOB_Adapter(id, wlan);
        adapter.AdapterState = state;
        adapter.IPAddressIPv4 = ip == null ? new string[0] : new[] { ip };
        adapter.DefaultIPGatewayIPv4 = gateway == null ? new string[0] : new[] { gateway };
        adapter.DhcpEnabled = true;
        return adapter;
    }

    /// <summary>
    /// Shared setup for one diagnosis pass. The phone book path names a file the tests never
    /// create, and the assert stops a test early if StartDiagnosis returns false.
    /// </summary>
    private static AccessErrorDiagnosisLogic Diagnose(params CMIOB_Adapter[] adapters)
    {
        AccessErrorDiagnosisLogic logic = new AccessErrorDiagnosisLogic();
        logic._misMain = new MInfraISClientInfoMain(adapters);
        logic._rasPhoneBookPath = "missing.pbk";
        Assert.True(logic.StartDiagnosis());
        return logic;
    }

    [Fact]
    public void AdaptersUpWithAddressAndGatewayAreOk()
    {
        // Both adapters share the gateway, yet only the LAN adapter is expected to be the best
        // route.
        AccessErrorDiagnosisLogic logic = Diagnose(
            Adapter("lan", false, AdapterStateValues.L3IP_Up, "192.168.1.5", "192.168.1.1"),
            Adapter("wlan", true, AdapterStateValues.L3IP_Up, "192.168.1.6", "192.168.1.1"));
        Assert.Equal(ErrorCode.L0000, logic.GetLanErrorCode("lan"));
        Assert.Equal(ErrorCode.W0000, logic.GetWLanErrorCode("wlan"));
        Assert.Equal("192.168.1.1", logic.GetGatewayIP("lan"));
        Assert.True(logic.IsBestRoute("lan"));
        Assert.False(logic.IsBestRoute("wlan"));
        // One entry per adapter in this case.
        Assert.Equal(2, logic._FADiagnosisErrorList.Count);
    }

    [Fact]
    public void MissingOrRemovedAdapterGivesNoAdapterCodes()
    {
        // A removed adapter and an ID that matches no adapter ("none") both give the 1000 code of
        // their kind. IsBestRoute gives null here, not false.
        AccessErrorDiagnosisLogic logic = Diagnose(Adapter("lan", false, AdapterStateValues.HardwareRemoved));
        Assert.Equal(ErrorCode.L1000, logic.GetLanErrorCode("lan"));
        Assert.Equal(ErrorCode.W1000, logic.GetWLanErrorCode("none"));
        Assert.Null(logic.IsBestRoute("lan"));
    }

    [Fact]
    public void DisabledAdapterIsOfferedToBeEnabled()
    {
        AccessErrorDiagnosisLogic logic = Diagnose(Adapter("lan", false, AdapterStateValues.Disabled), Adapter("wlan", true, AdapterStateValues.Disabled));
        Assert.Equal(ErrorCode.L3000, logic.GetLanErrorCode("lan"));
        Assert.Equal(ErrorCode.W3000, logic.GetWLanErrorCode("wlan"));
        // Enabling the adapter is offered, so _IsNoSolutionAvailable stays false.
        logic.check4additionalLANSolutions("lan");
        Assert.False(logic._IsNoSolutionAvailable);
    }

    [Fact]
    public void NoValidAddressOrGatewayGivesDhcpTcpIpAndDslCodes()
    {
        // DHCP is turned off after Adapter turned it on, so that this case differs from the
        // link-local one.
        CMIOB_Adapter fixedAddress = Adapter("fixed", false, AdapterStateValues.Additional_Contacting3IP);
        fixedAddress.DhcpEnabled = false;
        AccessErrorDiagnosisLogic logic = Diagnose(
            Adapter("apipa", false, AdapterStateValues.Additional_Contacting3IP, "169.254.3.4"),
            fixedAddress,
            Adapter("modem", false, AdapterStateValues.Additional_Contacting3IP, "10.0.0.2"),
            Adapter("wlan", true, AdapterStateValues.Additional_Contacting3IP));
        Assert.Equal(ErrorCode.L5200, logic.GetLanErrorCode("apipa"));
        Assert.Equal(ErrorCode.L6330, logic.GetLanErrorCode("fixed"));
        Assert.Equal(ErrorCode.L6210, logic.GetLanErrorCode("modem"));
        Assert.Equal(ErrorCode.W4000, logic.GetWLanErrorCode("wlan"));
    }

    [Fact]
    public void DslEntryInPhoneBookIsOfferedForDialling()
    {
        // The file holds two sections, one with Type=5. The first section's name is expected, with
        // a count of 2.
        string phoneBook = System.IO.Path.GetTempFileName();
        System.IO.File.WriteAllLines(phoneBook, new[] { "[T-DSL]", "Type=5", "[Other]" });
        AccessErrorDiagnosisLogic logic = new AccessErrorDiagnosisLogic();
        logic._misMain = new MInfraISClientInfoMain(Adapter("modem", false, AdapterStateValues.L3IP_Up, "10.0.0.2"));
        logic._rasPhoneBookPath = phoneBook;
        logic.StartDiagnosis();
        int count;
        Assert.Equal("T-DSL", logic.GetExistingRASDSLConnection(out count));
        Assert.Equal(2, count);
        Assert.Equal(ErrorCode.L6220, logic.GetLanErrorCode("modem"));
    }

    [Fact]
    public void WlanNotConnectedDependsOnProfiles()
    {
        // Three WLAN adapters share Media_Wlan_Down. The one with no profile gives W5320C and the
        // one with a profile gives W5310.
        CMIOB_Adapter noProfile = Adapter("new", true, AdapterStateValues.Media_Wlan_Down);
        CMIOB_Adapter known = Adapter("known", true, AdapterStateValues.Media_Wlan_Down);
        known.WLANProfiles = new[] { "Home" };
        CMIOB_Adapter outOfRange = Adapter("away", true, AdapterStateValues.Media_Wlan_Down);
        outOfRange.WLANProfiles = new[] { "Home" };
        // This adapter differs from "known" only by aswlan_ssidnotfound in _AdapterState, which
        // moves its code to W5320A.
        outOfRange._AdapterState = AdapterStateValues.aswlan_ssidnotfound;
        AccessErrorDiagnosisLogic logic = Diagnose(noProfile, known, outOfRange, Adapter("lan", false, AdapterStateValues.Media_Wlan_Down));
        Assert.Equal(ErrorCode.W5320C, logic.GetWLanErrorCode("new"));
        Assert.Equal(ErrorCode.W5310, logic.GetWLanErrorCode("known"));
        Assert.Equal(ErrorCode.W5320A, logic.GetWLanErrorCode("away"));
        Assert.Equal(ErrorCode.L4000A, logic.GetLanErrorCode("lan"));
        int count;
        // Returns the profile name and, through count, the number of profiles (here one).
        Assert.Equal("Home", logic.GetExistingWLANProfile("known", out count));
        Assert.Equal(1, count);
    }

    [Fact]
    public void RouterErrorsLeadToWebUIAndRepeatedAuthErrorToHotline()
    {
        // Both routers report no internet connection. The LAN router also has a model name and an
        // auth error; the WLAN router has a connection error.
        CMIOB_Adapter lan = Adapter("lan", false, AdapterStateValues.L3IP_Up, "192.168.1.5", "192.168.1.1");
        lan.GatewayIPMac = new CMIOB_IPMac { RouterInternetConnected = false, RouterModelName = "Box 1", RouterLastAuthErrorInfo = "PPP auth failed" };
        CMIOB_Adapter wlan = Adapter("wlan", true, AdapterStateValues.L3IP_Up, "192.168.2.5", "192.168.2.1");
        wlan.GatewayIPMac = new CMIOB_IPMac { RouterInternetConnected = false, RouterLastConnectionError = "no DSL sync" };
        AccessErrorDiagnosisLogic logic = new AccessErrorDiagnosisLogic();
        logic._misMain = new MInfraISClientInfoMain(lan, wlan);
        logic._rasPhoneBookPath = "missing.pbk";

        // Three passes with the same auth error give L9421, L9422 and L9423, so repeats are
        // counted per adapter across StartDiagnosis calls.
        logic.StartDiagnosis();
        Assert.Equal(ErrorCode.L9421, logic.GetLanErrorCode("lan"));
        Assert.Equal(ErrorCode.W8420, logic.GetWLanErrorCode("wlan"));
        Assert.Equal("no DSL sync", logic.GetRouterLastConnctionError("wlan"));
        logic.StartDiagnosis();
        Assert.Equal(ErrorCode.L9422, logic.GetLanErrorCode("lan"));
        logic.StartDiagnosis();
        Assert.Equal(ErrorCode.L9423, logic.GetLanErrorCode("lan"));
        Assert.Equal("PPP auth failed", logic.GetRouterLastAuthErrorInfo("lan"));
        // After the third repeat no LAN solution is left; by the test's name this case goes to the
        // hotline.
        logic.check4additionalLANSolutions("lan");
        Assert.True(logic._IsNoSolutionAvailable);

        // Clears the repeat count, so the next pass starts again at L9421.
        logic.ResetErrorCode("lan");
        logic.StartDiagnosis();
        Assert.Equal(ErrorCode.L9421, logic.GetLanErrorCode("lan"));
        // Once there is no auth error, a known model name gives L9310 and a null one gives L9100.
        lan.GatewayIPMac.RouterLastAuthErrorInfo = null;
        logic.StartDiagnosis();
        Assert.Equal(ErrorCode.L9310, logic.GetLanErrorCode("lan"));
        Assert.Equal("Box 1", logic.GetRouterModelName("lan"));
        lan.GatewayIPMac.RouterModelName = null;
        logic.StartDiagnosis();
        Assert.Equal(ErrorCode.L9100, logic.GetLanErrorCode("lan"));
    }

    [Fact]
    public void ErrorCodeCategoryDropsTheVariantLetter()
    {
        AccessErrorDiagnosisLogic logic = new AccessErrorDiagnosisLogic();
        // A space goes after the letter and a trailing variant letter is dropped, so W5320C
        // becomes "W 5320". INIT gives an empty string.
        Assert.Equal("L 0000", logic.GetErrorCodeCategory(ErrorCode.L0000));
        Assert.Equal("W 5320", logic.GetErrorCodeCategory(ErrorCode.W5320C));
        Assert.Equal(string.Empty, logic.GetErrorCodeCategory(ErrorCode.INIT));
    }

    [Fact]
    public void DebugModeGivesTheChosenCode()
    {
        AccessErrorDiagnosisLogic logic = new AccessErrorDiagnosisLogic();
        // With no code chosen it returns false. Once _DBGNextErrorCode is set it returns true, and
        // the adapter reports that code.
        Assert.False(logic.DBGSetNextErrorCode("lan"));
        logic._DBGNextErrorCode = ErrorCode.W5310;
        Assert.True(logic.DBGSetNextErrorCode("wlan"));
        Assert.Equal(ErrorCode.W5310, logic.GetWLanErrorCode("wlan"));
    }
}
