/*
 * Host user control for the wizard. It creates the main logic, which starts the page managers on
 * the result page once the control is loaded, shows each page's view (one a page) in its frame,
 * which keeps no history, and hands the bottom-bar buttons to the main logic. The caller reads the
 * result through WizardMain.Closed.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Controls.Primitives;
using WizAccessErrorNS.Shared.MView;
using System.Windows.Threading;
using MVShared.MView.BaseClasses;
using WizAccessErrorNS.Main;
using WizAccessErrorNS.Shared.View.Controls;

namespace WizAccessErrorNS
{
    /// <summary>
    /// Interaktionslogik für VHWVWizAccessError.xaml
    /// </summary>
    public partial class VHWVWizAccessError : UserControl
    {
        public VMLWizAccessErrorMain WizardMain { get; private set; }
        private readonly Dictionary<VMLPageBase, Page> _pageViews = new Dictionary<VMLPageBase, Page>();

        public VHWVWizAccessError()
        {
            InitializeComponent();
            WizardMain = new VMLWizAccessErrorMain();
            WizardMain.ShowPageView = ShowPageView;
            Loaded += (sender, e) =>
            {
                if (WizardMain.GetActivePage() == null)
                {
                    WizardMain.Create(Window.GetWindow(this));
                }
            };
        }

        /// <summary>Creates each page's view on its first activation and shows it again on the next.</summary>
        private void ShowPageView(VMLPageBase page)
        {
            navigBottom.DataContext = WizardMain.GetNavigBottom();
            Page view;
            if (!_pageViews.TryGetValue(page, out view))
            {
                if (page is PageResult.VMLPageResult) view = new VPageResult(((PageResult.VMLPageResult)page).vm);
                else if (page is PageSolution.VMLPageSolution) view = new VPageSolution(((PageSolution.VMLPageSolution)page).vm);
                else if (page is PageFault.VMLPageFault) view = new VPageFault(((PageFault.VMLPageFault)page).vm);
                else if (page is PageHotlineCall.VMLPageHotlineCall) view = new VPageHotlineCall(((PageHotlineCall.VMLPageHotlineCall)page).vm);
                _pageViews[page] = view;
            }
            pageFrame.Content = view;
        }

        /// <summary>The page manager alone decides which page shows, so the frame keeps no history.</summary>
        private void PageFrame_Navigated(object sender, NavigationEventArgs e)
        {
            while (pageFrame.CanGoBack)
            {
                pageFrame.RemoveBackEntry();
            }
        }

        private void BtnBack_Click(object sender, RoutedEventArgs e) { WizardMain.NavigBack(); }
        private void BtnNext_Click(object sender, RoutedEventArgs e) { WizardMain.NavigNext(); }
        private void BtnFinish_Click(object sender, RoutedEventArgs e) { WizardMain.NavigFinish(); }
        private void BtnAbort_Click(object sender, RoutedEventArgs e) { WizardMain.NavigCancel(); }

        /// <summary>Lets the debug window choose the codes that the result page's adapters get.</summary>
        private void BtnDebug_Click(object sender, RoutedEventArgs e)
        {
            PageResult.VMLPageResult result = WizardMain.GetActivePage() as PageResult.VMLPageResult;
            if (result == null)
            {
                return;
            }
            DebugWizAccErrorCodeSelector selector = new DebugWizAccErrorCodeSelector();
            selector.Owner = Window.GetWindow(this);
            selector.SelectedLANErrorCode = result.vm.DBG_Selected_LAN_Errorcode.Value;
            selector.SelectedWLANErrorCode = result.vm.DBG_Selected_WLAN_Errorcode.Value;
            selector.ShowDialog();
            if (selector.UseSelectedErrorCodes)
            {
                result.vm.DBG_Selected_LAN_Errorcode.Value = selector.SelectedLANErrorCode;
                result.vm.DBG_Selected_WLAN_Errorcode.Value = selector.SelectedWLANErrorCode;
                if (result.vm.Selected_LAN_NetworkAdapter.Value != null)
                {
                    result.DBGUpdateLANErrorInformation(result.vm.Selected_LAN_NetworkAdapter.Value.DeviceID, selector.SelectedLANErrorCode);
                }
                if (result.vm.Selected_WLAN_NetworkAdapter.Value != null)
                {
                    result.DBGUpdateWLANErrorInformation(result.vm.Selected_WLAN_NetworkAdapter.Value.DeviceID, selector.SelectedWLANErrorCode);
                }
            }
        }
    }
}
