/*
 * View model for the result page. Five routed commands, whose bindings VPageResult adds, each call
 * a method that moves the page manager to another wizard page and records a mode on the main
 * logic's wizard parameter. A new WLAN connection goes to the WLAN settings page. LAN and WLAN
 * fixes go to the first page, and LAN or WLAN start go to the end page. Two setters store flags
 * for the WLAN connection texts.
 */
using System.Windows.Controls;
using MVShared.MView.BaseClasses;
using MVShared.MView.DatabindingHelper;
using MVShared.MView.Helper;
using System.Windows.Input;

namespace WizAccessErrorNS.PageResult
{
    public partial class VMPageResult : VMPageBase
    {
        public static readonly RoutedCommand CMDCreateNewWLANConnection = new RoutedCommand("CMDCreateNewWLANConnection", typeof(VMPageResult));
        public static readonly RoutedCommand CMDSolveLANProblem = new RoutedCommand("CMDSolveLANProblem", typeof(VMPageResult));
        public static readonly RoutedCommand CMDSolveWLANProblem = new RoutedCommand("CMDSolveWLANProblem", typeof(VMPageResult));
        public static readonly RoutedCommand CMDLANInternetStart = new RoutedCommand("CMDLANInternetStart", typeof(VMPageResult));
        public static readonly RoutedCommand CMDWLANInternetStart = new RoutedCommand("CMDWLANInternetStart", typeof(VMPageResult));


        /// <summary>
        /// The base class resolves the logic-side page, which gives access to the page manager and,
        /// through it, to the main logic object.
        /// </summary>
        public VMLPageResult vml
        {
            get { return GetVML<VMLPageResult>(); }
        }

        /// <summary>
        /// Stores whether the text for a new WLAN connection is shown.
        /// </summary>
        public void SetShowWLANConnectionNew(bool show)
        {
            isOutputWindowTextWLANConnectionNew = show;
        }

        /// <summary>
        /// Stores whether the text for an established WLAN connection is shown.
        /// </summary>
        public void SetShowWLANConnectionEstablished(bool show)
        {
            isOutputWindowTextWLANConnectionEstablished = show;
        }


        public CommandBinding BindingCMDCreateNewWLANConnection { get; set; }
        /// <summary>
        /// The handlers ignore sender and event args and only call the public methods below, so
        /// these actions can also be called directly.
        /// </summary>
        public void HandleExecutedCreateNewWLANConnection(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            OnCreateNewWLANConnection();
        }

        public CommandBinding BindingCMDSolveLANProblem { get; set; }
        public void HandleExecutedSolveLANProblem(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            OnSolveLANProblem();
        }

        public CommandBinding BindingCMDSolveWLANProblem { get; set; }
        public void HandleExecutedSolveWLANProblem(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            OnSolveWLANProblem();
        }

        public CommandBinding BindingCMDLANInternetStart { get; set; }
        public void HandleExecutedLANInternetStart(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            OnLANInternetStart();
        }

        public CommandBinding BindingCMDWLANInternetStart { get; set; }
        public void HandleExecutedWLANInternetStart(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            OnWLANInternetStart();
        }



        #region OutputWindow GetString Methods
        /// <summary>
        /// The page is switched before the mode is recorded, and the cast needs the main logic
        /// object to be a VMLMainBase or it throws; here PAGE_WlANSETTINGS goes with the mode
        /// WLANSetting.
        /// </summary>
        public void OnCreateNewWLANConnection()
        {
            vml._PM.SetActivePage((int)WizardPageIDs.PAGE_WlANSETTINGS, false, true);
            ((VMLMainBase)vml._PM.GetVMLMainBase())._ParWizAccessError.setWizAccessErrorChangedWizMode(WizAccessErrorResult.WLANSetting);      
        }
        /// <summary>
        /// Both problem commands go to PAGE_FIRST and differ only in the mode recorded, LANProblem
        /// here and WLANProblem below.
        /// </summary>
        public void OnSolveLANProblem()
        {
            vml._PM.SetActivePage((int)WizardPageIDs.PAGE_FIRST, false, true);
            ((VMLMainBase)vml._PM.GetVMLMainBase())._ParWizAccessError.setWizAccessErrorChangedWizMode(WizAccessErrorResult.LANProblem);   
        }

        public void OnSolveWLANProblem()
        {
            vml._PM.SetActivePage((int)WizardPageIDs.PAGE_FIRST, false, true);
            ((VMLMainBase)vml._PM.GetVMLMainBase())._ParWizAccessError.setWizAccessErrorChangedWizMode(WizAccessErrorResult.WLANProblem);     
        }
        /// <summary>
        /// Both start commands go to PAGE_END and differ only in the mode recorded, LANChanged here
        /// and WLANChanged below.
        /// </summary>
        public void OnLANInternetStart()
        {
            vml._PM.SetActivePage((int)WizardPageIDs.PAGE_END, false, true);
            ((VMLMainBase)vml._PM.GetVMLMainBase())._ParWizAccessError.setWizAccessErrorChangedWizMode(WizAccessErrorResult.LANChanged);     
        }
        public void OnWLANInternetStart()
        {
            vml._PM.SetActivePage((int)WizardPageIDs.PAGE_END, false, true);
            ((VMLMainBase)vml._PM.GetVMLMainBase())._ParWizAccessError.setWizAccessErrorChangedWizMode(WizAccessErrorResult.WLANChanged);        
        }
        #endregion
    }
}
