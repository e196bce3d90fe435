/*
 * Rest of the result page's view model: methods that move the page manager to another wizard page
 * and record a mode on the main logic's wizard parameter. A new WLAN connection goes to the WLAN settings page. LAN and WLAN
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
        private bool isOutputWindowTextWLANConnectionNew;
        private bool isOutputWindowTextWLANConnectionEstablished;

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


        public void HandleExecutedLANInternetStart(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            OnLANInternetStart();
        }

        public void HandleExecutedWLANInternetStart(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            OnWLANInternetStart();
        }



        #region Page change and changed wizard mode
        /// <summary>
        /// The page is switched before the mode is recorded, and the cast needs the main logic
        /// object to be a VMLWizAccessErrorMain or it throws; here PAGE_WLANSETTINGS goes with the mode
        /// WLANSetting.
        /// </summary>
        public void OnCreateNewWLANConnection()
        {
            vml._PM.SetActivePage((int)WizardPageIDs.PAGE_WLANSETTINGS, false, true);
            ((Main.VMLWizAccessErrorMain)vml._PM.GetVMLMainBase())._ParWizAccessError.setWizAccessErrorChangedWizMode(Shared.MView.WizAccessErrorResult.WLANSetting);      
        }
        /// <summary>
        /// Both problem commands go to PAGE_FIRST and differ only in the mode recorded, LANProblem
        /// here and WLANProblem below.
        /// </summary>
        public void OnSolveLANProblem()
        {
            vml._PM.SetActivePage((int)WizardPageIDs.PAGE_FIRST, false, true);
            ((Main.VMLWizAccessErrorMain)vml._PM.GetVMLMainBase())._ParWizAccessError.setWizAccessErrorChangedWizMode(Shared.MView.WizAccessErrorResult.LANProblem);   
        }

        public void OnSolveWLANProblem()
        {
            vml._PM.SetActivePage((int)WizardPageIDs.PAGE_FIRST, false, true);
            ((Main.VMLWizAccessErrorMain)vml._PM.GetVMLMainBase())._ParWizAccessError.setWizAccessErrorChangedWizMode(Shared.MView.WizAccessErrorResult.WLANProblem);     
        }
        /// <summary>
        /// Both start commands go to PAGE_END and differ only in the mode recorded, LANChanged here
        /// and WLANChanged below.
        /// </summary>
        public void OnLANInternetStart()
        {
            vml._PM.SetActivePage((int)WizardPageIDs.PAGE_END, false, true);
            ((Main.VMLWizAccessErrorMain)vml._PM.GetVMLMainBase())._ParWizAccessError.setWizAccessErrorChangedWizMode(Shared.MView.WizAccessErrorResult.LANChanged);     
        }
        public void OnWLANInternetStart()
        {
            vml._PM.SetActivePage((int)WizardPageIDs.PAGE_END, false, true);
            ((Main.VMLWizAccessErrorMain)vml._PM.GetVMLMainBase())._ParWizAccessError.setWizAccessErrorChangedWizMode(Shared.MView.WizAccessErrorResult.WLANChanged);        
        }
        #endregion
    }
}
