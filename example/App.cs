/*
 * Example host, in place of the program that normally loads the wizard: an application model that
 * implements ITAHMAppModelMain with the stand-ins of stubs/, and a window that shows the wizard.
 * It prints the wizard's result when the wizard closes. Runs on Windows only.
 */
using System;
using System.IO;
using System.Windows;
using Fendavel.MInfraIS2.Info;
using MCommon;
using MVShared.Model;
using MVShared.Model.VReporting;
using WizAccessErrorNS;

public class App : Application, ITAHMAppModelMain
{
    private readonly MInfraISClientInfoMain _clientInfo = new MInfraISClientInfoMain();
    private readonly InPixReporting _inPixReporting = new InPixReporting();
    private readonly ModelMain _modelMain = new ModelMain();
    private MInfraISClientInfoCBImpl _clientInfoCB;

    [STAThread]
    public static void Main()
    {
        App app = new App();
        app._clientInfoCB = new MInfraISClientInfoCBImpl(app._clientInfo);
        VHWVWizAccessError wizard = new VHWVWizAccessError();
        Window window = new Window { Title = "Kein Internetzugang", Width = 700, Height = 600, Content = wizard };
        wizard.WizardMain.Closed += (sender, result) =>
        {
            Console.WriteLine(result);
            window.Close();
        };
        app.Run(window);
    }

    public string GetErrorAssistentErrorLogPath()
    {
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WizAccessError", "errors.log");
    }

    public IInPixReporting GetIInPixReporting() { return _inPixReporting; }
    public MInfraISClientInfoMain GetMInfraISClientInfoMain() { return _clientInfo; }
    public MInfraISClientInfoCBImpl GetMInfraISClientInfoCBImpl() { return _clientInfoCB; }
    public ModelMain GetModelMain() { return _modelMain; }

    public MessageBoxResult MessageBox(Window owner, string title, string text, MessageBoxButton button, MessageBoxImage image)
    {
        return System.Windows.MessageBox.Show(owner, text, title, button, image);
    }
}
