/*
 * Checks the shipped XAML resource dictionaries that hold the wizard's error-code data, using
 * LanguageResourceManager with a loader that reads the files as plain XML. ReadShippedDictionary
 * walks up from the test output folder to the one holding src/Resources and turns each top-level
 * element into a keyed entry. The tests check that every ErrorCode value has its entries with the
 * right kinds, spot-check two codes, and check the bottom-bar strings and the null result for
 * unknown containers.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using WizAccessErrorNS;
using WizAccessErrorNS.Shared.MView;
using WizAccessErrorNS.Shared.View.Helper;
using Xunit;

/// <summary>
/// ErrorCodeDataGenerator reads FlowDocuments, which need WPF at run time; these tests check the
/// part without WPF: the lookup of the shipped dictionaries that it reads its keys from.
/// </summary>
public class ErrorCodeResourcesTests
{
    /// <summary>
    /// x:Key attributes live in the XAML language namespace, so the key lookup below must use it.
    /// </summary>
    private static readonly XNamespace XamlX = "http://schemas.microsoft.com/winfx/2006/xaml";

    /// <summary>Reads src/Resources/name.xaml: sys:Int32 and sys:String entries by value, others as elements.</summary>
    private static IDictionary ReadShippedDictionary(string name)
    {
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "src", "Resources"))) dir = Path.GetDirectoryName(dir);
        Hashtable entries = new Hashtable();
        foreach (XElement e in XDocument.Load(Path.Combine(dir, "src", "Resources", name + ".xaml")).Root.Elements())
        {
            // Int32 entries become int and String entries stay text, so IsType<int> and
            // IsType<string> can tell them apart. Anything else, such as a FlowDocument, stays an
            // XElement.
            object value = e.Name.LocalName == "Int32" ? int.Parse(e.Value) : e.Name.LocalName == "String" ? e.Value : (object)e;
            // Hashtable.Add throws on a duplicate key, so a repeated x:Key fails the run.
            entries.Add((string)e.Attribute(XamlX + "Key"), value);
        }
        return entries;
    }

    private static readonly LanguageResourceManager Manager = new LanguageResourceManager { DictionaryLoader = ReadShippedDictionary };

    [Fact]
    public void EveryErrorCodeHasItsEightEntries()
    {
        // Each code has eight keys, named as the enum name plus a suffix, e.g.
        // L3000_SolutionHeader. ErrorStateImage holds three ints and one string; SolutionData
        // holds two strings, one int and one FlowDocument.
        foreach (ErrorCode code in Enum.GetValues(typeof(ErrorCode)))
        {
            foreach (string tail in new[] { "_ErrorStateImage", "_AccessErrorControlState", "_ErrorMessageImage" })
                Assert.IsType<int>(Manager.GetRDEntry(WizAccessErrorResourceContainer.ErrorStateImage, code + tail));
            Assert.IsType<string>(Manager.GetRDEntry(WizAccessErrorResourceContainer.ErrorStateImage, code + "_ErrorMessage"));
            Assert.IsType<string>(Manager.GetRDEntry(WizAccessErrorResourceContainer.SolutionData, code + "_SolutionHeader"));
            Assert.IsType<string>(Manager.GetRDEntry(WizAccessErrorResourceContainer.SolutionData, code + "_SolutionText"));
            Assert.IsType<int>(Manager.GetRDEntry(WizAccessErrorResourceContainer.SolutionData, code + "_SolutionImage"));
            Assert.Equal("FlowDocument", ((XElement)Manager.GetRDEntry(WizAccessErrorResourceContainer.SolutionData, code + "_SolutionDetails")).Name.LocalName);
            // The control state must also be a defined AECState value, not just any int.
            int state = (int)Manager.GetRDEntry(WizAccessErrorResourceContainer.ErrorStateImage, code + "_AccessErrorControlState");
            Assert.True(Enum.IsDefined(typeof(AECState), state), code + " has no supported control state");
        }
    }

    [Fact]
    public void TwoCodesGiveTheirHeaderTextAndImages()
    {
        Assert.Equal("Adapter deaktiviert", Manager.GetRDEntry(WizAccessErrorResourceContainer.SolutionData, "L3000_SolutionHeader"));
        Assert.Equal("Aktivieren Sie den Adapter.", Manager.GetRDEntry(WizAccessErrorResourceContainer.SolutionData, "L3000_SolutionText"));
        // Images are stored as Int32, so the expected enum values are cast to int before
        // comparing.
        Assert.Equal((int)ErrorStateImage.Problem, Manager.GetRDEntry(WizAccessErrorResourceContainer.ErrorStateImage, "L3000_ErrorStateImage"));
        Assert.Equal((int)ErrorMessageImage.Cross, Manager.GetRDEntry(WizAccessErrorResourceContainer.ErrorStateImage, "L3000_ErrorMessageImage"));
        Assert.Equal("Mit WLAN verbinden", Manager.GetRDEntry(WizAccessErrorResourceContainer.SolutionData, "W5310_SolutionHeader"));
        Assert.Equal((int)ErrorMessageImage.ExclamationMark, Manager.GetRDEntry(WizAccessErrorResourceContainer.ErrorStateImage, "W5310_ErrorMessageImage"));
        Assert.Equal((int)ErrorStateImage.Status_Okay, Manager.GetRDEntry(WizAccessErrorResourceContainer.ErrorStateImage, "W0000_ErrorStateImage"));
    }

    [Fact]
    public void BottomBarStringsAndUnknownContainers()
    {
        foreach (string key in new[] { "StringBtnNext", "StringBtnAbort", "StringBtnCommit", "StringBtnFinished" })
            Assert.IsType<string>(Manager.GetRDEntry((int)WizardPageIDs.PAGEBOTTOMNAVIG_COMMON, key));
        // A null or unknown container gives null rather than an exception.
        Assert.Null(Manager.GetRDEntry(null, "StringBtnNext"));
        Assert.Null(Manager.GetRDEntry(-1, "StringBtnNext"));
    }
}
