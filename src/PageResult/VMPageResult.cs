/*
 * Backs the result page. It holds bindable values for the LAN and WLAN panels: error text, state
 * and message images, expander state, button visibility, and adapter lists and selections.
 * SetErrorCodeData turns one connection's ErrorCodeDataContainer into those values. The
 * constructor sets neutral defaults and wires five routed commands to handlers; the solve handlers
 * write the chosen connection type and adapter DeviceID into the wizard parameter before switching
 * page through vml._PM. Changing a selected adapter calls into vml to refresh that adapter's
 * information, so vml must resolve before commands or selections fire, since most paths use it
 * without a null check.
 */
namespace WizAccessErrorNS.PageResult
{
    using MVShared.MView;
    using DatabindingHelper = MVShared.MView.DatabindingHelper;
    using MVShared.View.Controls;
    using MVShared.View.Helper;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using WizAccessErrorNS.Shared.MView;
    using WizAccessErrorNS.Shared.View.Helper;

    public partial class VMPageResult : MVShared.MView.BaseClasses.VMPageBase
    {
        #region Properties

        /// <summary>
        /// Resolved from the base class on every read rather than cached. Commands and adapter
        /// handlers reach the wizard parameter, the page manager and the network information
        /// updates through it.
        /// </summary>
        public VMLPageResult vml
        {
            get
            {
                return base.GetVML<VMLPageResult>();
            }
        }
        /// <summary>
        /// Debug-only error code selection and choice list for the LAN panel. The constructor
        /// starts the selection at ErrorCode.INIT, the list empty and the panel collapsed.
        /// </summary>
        public DatabindingHelper.MViewType<WizAccessErrorNS.Shared.View.Helper.ErrorCode> DBG_Selected_LAN_Errorcode { get; set; }
        public CustomObservableCollection<WizAccessErrorNS.Shared.View.Helper.ErrorCode> DBG_LAN_ErrorItems { get; set; }
        public DatabindingHelper.MViewType<Visibility> DBG_LAN_ErrorVisibility { get; set; }

        /// <summary>
        /// WLAN counterpart of the debug values above, with the same INIT, empty and collapsed
        /// defaults.
        /// </summary>
        public DatabindingHelper.MViewType<WizAccessErrorNS.Shared.View.Helper.ErrorCode> DBG_Selected_WLAN_Errorcode { get; set; }
        public CustomObservableCollection<WizAccessErrorNS.Shared.View.Helper.ErrorCode> DBG_WLAN_ErrorItems { get; set; }
        public DatabindingHelper.MViewType<Visibility> DBG_WLAN_ErrorVisibility { get; set; }

        /// <summary>
        /// The constructor subscribes to this selection's PropertyChanged, so a new non-null
        /// adapter leads to vml.UpdateLANInformation with its DeviceID.
        /// </summary>
        public DatabindingHelper.MViewType<VMDAdapter> Selected_LAN_NetworkAdapter { get; set; }
        public CustomObservableCollection<VMDAdapter> LAN_NetworkAdapter { get; set; }
        public DatabindingHelper.MViewType<Visibility> LAN_NetworkAdapterVisibility { get; set; }
        public DatabindingHelper.MViewType<Visibility> LAN_NetworkAdapterTextblockVisibility { get; set; }
        /// <summary>
        /// Starts as a fixed default header with its visibility set to Visible, while the adapter
        /// text block starts collapsed.
        /// </summary>
        public DatabindingHelper.MViewType<string> LAN_NetworkAdapterDefaultHeader { get; set; }
        public DatabindingHelper.MViewType<Visibility> LAN_NetworkAdapterDefaultHeaderVisibility { get; set; }

        public DatabindingHelper.MViewType<Visibility> WLAN_NetworkAdapterTextblockVisibility { get; set; }
        public DatabindingHelper.MViewType<string> WLAN_NetworkAdapterDefaultHeader { get; set; }
        public DatabindingHelper.MViewType<Visibility> WLAN_NetworkAdapterDefaultHeaderVisibility { get; set; }

        /// <summary>
        /// SetErrorCodeData only ever sets this to Visible, for W5320A, W5320B or W5320C. Once one
        /// of those codes arrives, the link stays visible for the life of this view model.
        /// </summary>
        public DatabindingHelper.MViewType<Visibility> WLAN_CMD_Link_NewWLANConnection_Visibility { get; set; }

        /// <summary>
        /// Expander state and the two button visibilities are rewritten by every SetErrorCodeData
        /// call for the matching connection type.
        /// </summary>
        public DatabindingHelper.MViewType<bool> LAN_IsExpanderExpanded { get; set; }
        public DatabindingHelper.MViewType<Visibility> LAN_BtnSolveProblemVisibility { get; set; }
        public DatabindingHelper.MViewType<Visibility> WLAN_BtnSolveProblemVisibility { get; set; }
        public DatabindingHelper.MViewType<Visibility> LAN_BtnStartInternetVisibility { get; set; }
        public DatabindingHelper.MViewType<Visibility> WLAN_BtnStartInternetVisibility { get; set; }

        /// <summary>
        /// The constructor subscribes to this selection's PropertyChanged, so a new non-null
        /// adapter leads to vml.UpdateWLANInformation with its DeviceID.
        /// </summary>
        public DatabindingHelper.MViewType<VMDAdapter> Selected_WLAN_NetworkAdapter { get; set; }
        public CustomObservableCollection<VMDAdapter> WLAN_NetworkAdapter { get; set; }
        public DatabindingHelper.MViewType<Visibility> WLAN_NetworkAdapterVisibility { get; set; }
        public DatabindingHelper.MViewType<bool> WLAN_IsExpanderExpanded { get; set; }

        public DatabindingHelper.MViewType<string> ErrorMessageLAN { get; set; }
        public DatabindingHelper.MViewType<string> ErrorMessageWLAN { get; set; }
        /// <summary>
        /// The wrappers can only be replaced inside this class. Callers change what is shown
        /// through their Value, as SetErrorCodeData does.
        /// </summary>
        public DatabindingHelper.MViewType<System.Windows.Media.ImageSource> ErrorStateLANImageSource { get; private set; }
        public DatabindingHelper.MViewType<System.Windows.Media.ImageSource> ErrorStateWLANImageSource { get; private set; }
        public DatabindingHelper.MViewType<System.Windows.Media.ImageSource> ErrorMessageLANImageSource { get; private set; }
        public DatabindingHelper.MViewType<System.Windows.Media.ImageSource> ErrorMessageWLANImageSource { get; private set; }

        /// <summary>
        /// Feed the access error controls. The constructor starts LAN at HardwareError and WLAN at
        /// Inet; SetErrorCodeData replaces them with the state from the data container.
        /// </summary>
        public DatabindingHelper.MViewType<VMDAccessErrorControl> AccessErrorControlDataLAN { get; set; }
        public DatabindingHelper.MViewType<VMDAccessErrorControl> AccessErrorControlDataWLAN { get; set; }

        /// <summary>
        /// When true, SetErrorCodeData opens the expander regardless of isBestRoute or the error
        /// code. It is a plain field, not a bindable wrapper, so a change takes effect only on the
        /// next SetErrorCodeData call.
        /// </summary>
        public bool expandAlways = false;
        #endregion
        #region Binding Stuff

        /// <summary>
        /// The routed commands are static and shared by all instances. The matching CommandBinding
        /// built in the constructor ties each one to this instance's handler, and a binding only
        /// works once it is added to an element's CommandBindings.
        /// </summary>
        public static readonly RoutedCommand CMDCreateNewWLANConnection = new RoutedCommand("CMDCreateNewWLANConnection", typeof(VMPageResult));
        public CommandBinding BindingCMDCreateNewWLANConnection { get; set; }

        /// <summary>
        /// The only handler that checks vml for null; it does nothing when no VML is attached.
        /// </summary>
        public void HandleExecutedCreateNewWLANConnection(object sender, ExecutedRoutedEventArgs e)
        {
            if (vml != null)
            {
                vml.OnCreateNewWLANConnection();
            }
        }

        public static readonly RoutedCommand CMDSolveLANProblem = new RoutedCommand("CMDSolveLANProblem", typeof(VMPageResult));
        public CommandBinding BindingCMDSolveLANProblem { get; set; }

        /// <summary>
        /// Marks the LAN path for later pages by setting Check4LANProblem and clearing
        /// Check4WLANProblem. It stores the selected LAN adapter's DeviceID, then chooses the next
        /// page from the stored LAN error code.
        /// </summary>
        public void HandleExecutedSolveLANProblem(object sender, ExecutedRoutedEventArgs e)
        {
            vml.GetParam<WizAccessErrorParameter>().Check4LANProblem = true;
            vml.GetParam<WizAccessErrorParameter>().Check4WLANProblem = false;

            // With no adapter selected, _Current_DeviceID keeps whatever value it already held.
            if (Selected_LAN_NetworkAdapter.Value != null)
            {
                vml.GetParam<WizAccessErrorParameter>()._Current_DeviceID = Selected_LAN_NetworkAdapter.Value.DeviceID;
            }

            // Only L9423 goes to the hotline page via ChangePageToPageHotlineCall. Every other code,
            // including L0000, goes to the solution page.
            if (vml.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerLAN.ErrorCode == ErrorCode.L9423)
            {
                this.ChangePageToPageHotlineCall();
            }
            else
            {
                this.ChangePageToPageSolution();
            }

        }

        public static readonly RoutedCommand CMDSolveWLANProblem = new RoutedCommand("CMDSolveWLANProblem", typeof(VMPageResult));
        public CommandBinding BindingCMDSolveWLANProblem { get; set; }

        /// <summary>
        /// Mirror of the LAN handler: it sets Check4WLANProblem, clears Check4LANProblem, stores
        /// the selected WLAN adapter's DeviceID if there is one and routes on the WLAN error code.
        /// </summary>
        public void HandleExecutedSolveWLANProblem(object sender, ExecutedRoutedEventArgs e)
        {

            vml.GetParam<WizAccessErrorParameter>().Check4LANProblem = false;
            vml.GetParam<WizAccessErrorParameter>().Check4WLANProblem = true;

            if (Selected_WLAN_NetworkAdapter.Value != null)
            {
                vml.GetParam<WizAccessErrorParameter>()._Current_DeviceID = Selected_WLAN_NetworkAdapter.Value.DeviceID;
            }

            // Only W8423 goes to the hotline page; every other WLAN code goes to the solution page.
            if (vml.GetParam<WizAccessErrorParameter>().ErrorCodeDataContainerWLAN.ErrorCode == ErrorCode.W8423)
            {
                this.ChangePageToPageHotlineCall();
            }
            else
            {
                this.ChangePageToPageSolution();
            }
        }

        public static readonly RoutedCommand CMDLANInternetStart = new RoutedCommand("CMDLANInternetStart", typeof(VMPageResult));
        public CommandBinding BindingCMDLANInternetStart { get; set; }

        /// <summary>
        /// Both start-internet handlers call the same vml.OnStartInternet and leave the wizard
        /// parameter and the selected adapters unchanged.
        /// </summary>
        public void HandleExecutedCMDLANInternetStart(object sender, ExecutedRoutedEventArgs e)
        {
            vml.OnStartInternet();
        }

        public static readonly RoutedCommand CMDWLANInternetStart = new RoutedCommand("CMDWLANInternetStart", typeof(VMPageResult));
        public CommandBinding BindingCMDWLANInternetStart { get; set; }

        public void HandleExecutedCMDWLANInternetStart(object sender, ExecutedRoutedEventArgs e)
        {
            vml.OnStartInternet();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Both navigation helpers pass the same two flag arguments to SetActivePage and differ
        /// only in the page ID.
        /// </summary>
        private void ChangePageToPageSolution()
        {
            this.vml._PM.SetActivePage((int)WizardPageIDs.PAGE_SOLUTION, false, true);
        }

        private void ChangePageToPageHotlineCall()
        {
            this.vml._PM.SetActivePage((int)WizardPageIDs.PAGE_HOTLINECALL, false, true);
        }

        /// <summary>
        /// Every bindable wrapper is created before anything reads its Value, because
        /// SetErrorCodeData and the handlers assume non-null wrappers.
        /// </summary>
        public VMPageResult()
        {
            this.DBG_Selected_LAN_Errorcode = new DatabindingHelper.MViewType<ErrorCode>(ErrorCode.INIT);
            this.DBG_LAN_ErrorItems = new CustomObservableCollection<ErrorCode>();

            this.DBG_Selected_WLAN_Errorcode = new DatabindingHelper.MViewType<ErrorCode>(ErrorCode.INIT);
            this.DBG_WLAN_ErrorItems = new CustomObservableCollection<ErrorCode>();

            this.DBG_LAN_ErrorVisibility = new DatabindingHelper.MViewType<Visibility>(Visibility.Collapsed);
            this.DBG_WLAN_ErrorVisibility = new DatabindingHelper.MViewType<Visibility>(Visibility.Collapsed);

            this.ErrorMessageLAN = new DatabindingHelper.MViewType<string>(null);
            this.ErrorMessageWLAN = new DatabindingHelper.MViewType<string>(null);

            this.ErrorStateLANImageSource = new DatabindingHelper.MViewType<System.Windows.Media.ImageSource>(null);
            this.ErrorStateWLANImageSource = new DatabindingHelper.MViewType<System.Windows.Media.ImageSource>(null);
            this.ErrorMessageLANImageSource = new DatabindingHelper.MViewType<System.Windows.Media.ImageSource>(null);
            this.ErrorMessageWLANImageSource = new DatabindingHelper.MViewType<System.Windows.Media.ImageSource>(null);

            this.AccessErrorControlDataLAN = new DatabindingHelper.MViewType<VMDAccessErrorControl>(null);
            this.AccessErrorControlDataWLAN = new DatabindingHelper.MViewType<VMDAccessErrorControl>(null);

            // One loader set to GroupBaseNC supplies the placeholder for all four image slots.
            // ProvideValue is called with a null service provider, once per slot.
            ImageLoaderExt img = new ImageLoaderExt();
            img.Image = ImagesEnum.GroupBaseNC;

            this.ErrorStateLANImageSource.Value = img.ProvideValue(null) as System.Windows.Media.ImageSource;
            this.ErrorStateWLANImageSource.Value = img.ProvideValue(null) as System.Windows.Media.ImageSource;
            this.ErrorMessageLANImageSource.Value = img.ProvideValue(null) as System.Windows.Media.ImageSource;
            this.ErrorMessageWLANImageSource.Value = img.ProvideValue(null) as System.Windows.Media.ImageSource;

            // Default control data uses false as the second argument for both panels.
            // SetErrorCodeData later passes true for WLAN and false for LAN.
            this.AccessErrorControlDataLAN.Value = WizAccessErrorNS.Shared.View.Helper.AccessErrorControlDataGenerator.GenerateData(AECState.HardwareError, false);
            this.AccessErrorControlDataWLAN.Value = AccessErrorControlDataGenerator.GenerateData(AECState.Inet, false);

            this.BindingCMDCreateNewWLANConnection = new CommandBinding(CMDCreateNewWLANConnection, HandleExecutedCreateNewWLANConnection);
            this.BindingCMDSolveLANProblem = new CommandBinding(CMDSolveLANProblem, HandleExecutedSolveLANProblem);
            this.BindingCMDSolveWLANProblem = new CommandBinding(CMDSolveWLANProblem, HandleExecutedSolveWLANProblem);
            this.BindingCMDLANInternetStart = new CommandBinding(CMDLANInternetStart, HandleExecutedCMDLANInternetStart);
            this.BindingCMDWLANInternetStart = new CommandBinding(CMDWLANInternetStart, HandleExecutedCMDWLANInternetStart);

            this.Selected_LAN_NetworkAdapter = new DatabindingHelper.MViewType<VMDAdapter>(null);
            this.LAN_NetworkAdapter = new CustomObservableCollection<VMDAdapter>();

            this.Selected_WLAN_NetworkAdapter = new DatabindingHelper.MViewType<VMDAdapter>(null);
            this.WLAN_NetworkAdapter = new CustomObservableCollection<VMDAdapter>();

            this.LAN_NetworkAdapterTextblockVisibility = new DatabindingHelper.MViewType<Visibility>(Visibility.Collapsed);
            this.LAN_NetworkAdapterDefaultHeaderVisibility = new DatabindingHelper.MViewType<Visibility>(Visibility.Visible);
            this.LAN_NetworkAdapterDefaultHeader = new DatabindingHelper.MViewType<string>("Kabelgebundene Netzwerke (LAN)");

            this.WLAN_NetworkAdapterTextblockVisibility = new DatabindingHelper.MViewType<Visibility>(Visibility.Collapsed);
            this.WLAN_NetworkAdapterDefaultHeaderVisibility = new DatabindingHelper.MViewType<Visibility>(Visibility.Visible);
            this.WLAN_NetworkAdapterDefaultHeader = new DatabindingHelper.MViewType<string>("Funknetzwerk (WLAN)");

            this.WLAN_CMD_Link_NewWLANConnection_Visibility = new DatabindingHelper.MViewType<Visibility>(Visibility.Collapsed);

            // Subscribed after the selection wrappers exist. The initial null selection never
            // reaches vml, because both handlers return early on null.
            this.Selected_LAN_NetworkAdapter.PropertyChanged += Selected_LAN_NetworkAdapter_PropertyChanged;
            this.Selected_WLAN_NetworkAdapter.PropertyChanged += Selected_WLAN_NetworkAdapter_PropertyChanged;

            this.LAN_NetworkAdapterVisibility = new DatabindingHelper.MViewType<Visibility>(Visibility.Collapsed);
            this.LAN_IsExpanderExpanded = new DatabindingHelper.MViewType<bool>(false);

            this.WLAN_NetworkAdapterVisibility = new DatabindingHelper.MViewType<Visibility>(Visibility.Collapsed);
            this.WLAN_IsExpanderExpanded = new DatabindingHelper.MViewType<bool>(false);

            // Until SetErrorCodeData runs, both panels offer Solve problem and hide Start
            // internet.
            this.LAN_BtnSolveProblemVisibility = new DatabindingHelper.MViewType<Visibility>(Visibility.Visible);
            this.WLAN_BtnSolveProblemVisibility = new DatabindingHelper.MViewType<Visibility>(Visibility.Visible);

            this.LAN_BtnStartInternetVisibility = new DatabindingHelper.MViewType<Visibility>(Visibility.Collapsed);
            this.WLAN_BtnStartInternetVisibility = new DatabindingHelper.MViewType<Visibility>(Visibility.Collapsed);
            // Only in the designer: it fills sample messages and reapplies the image and control
            // defaults so the design view shows a populated page.
            if (MVShared.MView.Helper.HelperDesignTime.IsInDesignTime == true)
            {
                this.ErrorMessageLAN.Value = "Eine kabelgebundene Internetverbindung kann nicht aufgebaut werden. Das Internet ist derzeit nicht erreichbar";
                this.ErrorMessageWLAN.Value = "Es konnte keine Verbindung zu einem Funknetzwerk (WLAN) hergestellt werden. Keines der eingerichteten Funknetzwerke (WLAN) befindet sich in der Nähe";

                MVShared.View.Helper.ImageLoaderExt imgDes = new MVShared.View.Helper.ImageLoaderExt();
                imgDes.Image = ImagesEnum.GroupBaseNC;

                this.ErrorStateLANImageSource.Value = imgDes.ProvideValue(null) as System.Windows.Media.ImageSource;
                this.ErrorStateWLANImageSource.Value = imgDes.ProvideValue(null) as System.Windows.Media.ImageSource;
                this.ErrorMessageLANImageSource.Value = imgDes.ProvideValue(null) as System.Windows.Media.ImageSource;
                this.ErrorMessageWLANImageSource.Value = imgDes.ProvideValue(null) as System.Windows.Media.ImageSource;

                this.AccessErrorControlDataLAN.Value = WizAccessErrorNS.Shared.View.Helper.AccessErrorControlDataGenerator.GenerateData(AECState.HardwareError, false);
                this.AccessErrorControlDataWLAN.Value = AccessErrorControlDataGenerator.GenerateData(AECState.Inet, false);

            }
        }

        /// <summary>
        /// Applies one connection's result to the WLAN panel when wlan is true, otherwise to the
        /// LAN panel; the other panel is left as it was. In order, it sets button visibility,
        /// expander state, access error control data, state image, message text and message image.
        /// A single loader is shared across these steps, and its Image carries over from one step
        /// to the next.
        /// </summary>
        internal void SetErrorCodeData(ErrorCodeDataContainer data, bool wlan, bool? isBestRoute)
        {
            MVShared.View.Helper.ImageLoaderExt img = new MVShared.View.Helper.ImageLoaderExt();

            if (wlan == true)
            {
                if (data.ErrorCode == ErrorCode.W5320A || data.ErrorCode == ErrorCode.W5320B || data.ErrorCode == ErrorCode.W5320C)
                {
                    //Setze WLAN_CMD_Link_NewWLANConnection_Visibility
                    this.WLAN_CMD_Link_NewWLANConnection_Visibility.Value = Visibility.Visible;
                }



                // W0000 hides Solve problem and shows Start internet only when isBestRoute is
                // true; false or null leave it collapsed. Any other code shows Solve problem and
                // hides Start internet.
                if (data.ErrorCode == ErrorCode.W0000)
                {
                    if (isBestRoute == true && isBestRoute != null) this.WLAN_BtnStartInternetVisibility.Value = Visibility.Visible; else this.WLAN_BtnStartInternetVisibility.Value = Visibility.Collapsed;
                    this.WLAN_BtnSolveProblemVisibility.Value = Visibility.Collapsed;
                }
                else
                {
                    this.WLAN_BtnStartInternetVisibility.Value = Visibility.Collapsed;
                    this.WLAN_BtnSolveProblemVisibility.Value = Visibility.Visible;
                }



                // Expander rules when expandAlways is off: isBestRoute false collapses, true
                // expands, and null expands unless the code is W1000. For example, null with
                // W5320A expands, while null with W1000 collapses.
                if (expandAlways == false)
                {

                    if (isBestRoute == false && isBestRoute != null)
                    {
                        WLAN_IsExpanderExpanded.Value = false;
                    }
                    else if (isBestRoute == null)
                    {
                        if (data.ErrorCode == ErrorCode.W1000)
                        {
                            WLAN_IsExpanderExpanded.Value = false;
                        }
                        else
                        {
                            WLAN_IsExpanderExpanded.Value = true;
                        }
                    }
                    else
                    {
                        this.WLAN_IsExpanderExpanded.Value = true;
                    }
                }
                else
                {
                    this.WLAN_IsExpanderExpanded.Value = true;
                }
            }
            else
            {
                // LAN version of the button rule, keyed on L0000. For example, L0000 with
                // isBestRoute null hides both buttons.
                if (data.ErrorCode == ErrorCode.L0000)
                {
                    if (isBestRoute == true && isBestRoute != null) this.LAN_BtnStartInternetVisibility.Value = Visibility.Visible; else this.LAN_BtnStartInternetVisibility.Value = Visibility.Collapsed;
                    this.LAN_BtnSolveProblemVisibility.Value = Visibility.Collapsed;
                }
                else
                {
                    this.LAN_BtnSolveProblemVisibility.Value = Visibility.Visible;
                    this.LAN_BtnStartInternetVisibility.Value = Visibility.Collapsed;
                }

                // LAN version of the expander rule. isBestRoute false collapses, true expands, and
                // null collapses only for L1000.
                if(expandAlways == false)
                {
                    if (isBestRoute == false && isBestRoute != null)
                    {
                        LAN_IsExpanderExpanded.Value = false;
                    }
                    else if (isBestRoute == null)
                    {
                        if (data.ErrorCode == ErrorCode.L1000)
                        {
                            LAN_IsExpanderExpanded.Value = false;
                        }
                        else
                        {
                            LAN_IsExpanderExpanded.Value = true;
                        }
                    }
                    else
                    {
                        this.LAN_IsExpanderExpanded.Value = true;
                    }
                }
                else
                {
                    this.LAN_IsExpanderExpanded.Value = true;
                }
            }


            // The second GenerateData argument is true for WLAN and false for LAN.
            if (wlan == true)
            {
                this.AccessErrorControlDataWLAN.Value = AccessErrorControlDataGenerator.GenerateData(data.AccessErrorControlState, true);

            }
            else
            {
                this.AccessErrorControlDataLAN.Value = AccessErrorControlDataGenerator.GenerateData(data.AccessErrorControlState, false);

            }


            if (wlan == true)
            {
                // Failed selects the offline image, and any other ErrorStateImage selects the
                // online one. WLAN uses ErrorPanelStateOffline/Online, while LAN uses the variants
                // ending in 2.
                if (data.ErrorStateImage == ErrorStateImage.Failed) img.Image = ImagesEnum.ErrorPanelStateOffline;
                else img.Image = ImagesEnum.ErrorPanelStateOnline;
                ErrorStateWLANImageSource.Value = img.ProvideValue(null) as System.Windows.Media.ImageSource;
            }
            else
            {
                if (data.ErrorStateImage == ErrorStateImage.Failed) img.Image = ImagesEnum.ErrorPanelStateOffline2;
                else img.Image = ImagesEnum.ErrorPanelStateOnline2;
                ErrorStateLANImageSource.Value = img.ProvideValue(null) as System.Windows.Media.ImageSource;
            }

            #region ErrorMessage
            if (wlan == true)
            {
                // The message text is copied as given, with no formatting or fallback.
                this.ErrorMessageWLAN.Value = data.ErrorMessage;

            }
            else
            {
                this.ErrorMessageLAN.Value = data.ErrorMessage;

            }


            if (wlan == true)
            {
                // Success maps to ButtonTryAgain and ExclamationMark to
                // ErrorMessage_ExclamationMark. For any other value img.Image is not reassigned,
                // so the message slot receives the state image chosen just above.
                if (data.ErrorMessageImage == ErrorMessageImage.Success) img.Image = ImagesEnum.ButtonTryAgain;
                else if (data.ErrorMessageImage == ErrorMessageImage.ExclamationMark) img.Image = ImagesEnum.ErrorMessage_ExclamationMark;
                ErrorMessageWLANImageSource.Value = img.ProvideValue(null) as System.Windows.Media.ImageSource;
            }
            else
            {
                // Same mapping as for WLAN. An unmatched value here repeats the
                // ErrorPanelState...2 image chosen for the LAN state slot.
                if (data.ErrorMessageImage == ErrorMessageImage.Success) img.Image = ImagesEnum.ButtonTryAgain;
                else if (data.ErrorMessageImage == ErrorMessageImage.ExclamationMark) img.Image = ImagesEnum.ErrorMessage_ExclamationMark;
                ErrorMessageLANImageSource.Value = img.ProvideValue(null) as System.Windows.Media.ImageSource;
            }
            #endregion
        }

        #region NetworkInformation
        /// <summary>
        /// Returns early on a null selection; otherwise it asks vml to refresh LAN details for the
        /// adapter's DeviceID. The event arguments are not inspected, so every PropertyChanged from
        /// the wrapper triggers a refresh.
        /// </summary>
        void Selected_LAN_NetworkAdapter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Selected_LAN_NetworkAdapter == null || Selected_LAN_NetworkAdapter.Value == null) return;
            this.vml.UpdateLANInformation(this.Selected_LAN_NetworkAdapter.Value.DeviceID);
        }

        /// <summary>
        /// Same as the LAN handler, but it calls UpdateWLANInformation with the selected WLAN
        /// adapter's DeviceID.
        /// </summary>
        void Selected_WLAN_NetworkAdapter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Selected_WLAN_NetworkAdapter == null || Selected_WLAN_NetworkAdapter.Value == null) return;
            this.vml.UpdateWLANInformation(this.Selected_WLAN_NetworkAdapter.Value.DeviceID);
        }
        #endregion


        void DBG_LAN_ErrorItems_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        void DBG_WLAN_ErrorItems_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        #endregion

    }
}
