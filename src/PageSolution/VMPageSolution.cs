/*
 * View model for the solution page of the access-error wizard. Its bindable values start with
 * placeholder texts and a default image. SetErrorCodeData later replaces them from an
 * ErrorCodeDataContainer and remembers the code. Clicks on buttons inside the solution details
 * arrive as a tag string. SolutionDetailsBtnClicked combines that tag with the remembered code to
 * pick one repair action on the page logic, recording the code in the wizard parameter first.
 * SolutionDetailsImageLoaded maps the same kind of tag to an image for the details.
 */
#region Using
using System;
using MVShared.MView.BaseClasses;
using MVShared.MView.DatabindingHelper;
using MVShared.MView.Helper;
using System.Windows.Input;
using System.Windows;
using MVShared.View.Helper;
using MVShared.View.Controls;
using System.Windows.Media;
using MVShared.MView.Helper.LanguageAdaptation;
using System.Windows.Controls;
using System.Windows.Documents;
using WizAccessErrorNS.Shared.View.Helper;
using MVShared.MView.MDialogManager;
using System.Windows.Media.Effects;
using WizAccessErrorNS.Shared.MView;
using MVShared.MView.BaseClasses.DsBaseParam;
using MVShared.MView;
using WizAccessErrorNS.PageHotlineCall;

#endregion // Using


namespace WizAccessErrorNS.PageSolution
{
    /// <summary>
    /// Holds display state only. Every repair action is delegated to the VMLPageSolution reached
    /// through vml.
    /// </summary>
    public class VMPageSolution : VMPageBase
    {
        #region Private fields
        /// <summary>
        /// Set only by SetErrorCodeData and read only by SolutionDetailsBtnClicked, so a click
        /// always acts on the code whose data was loaded most recently.
        /// </summary>
        private ErrorCode _currentErrorCode;
        #endregion // Private fields

        #region Public properties

        /// <summary>
        /// Hides the base vml with the typed page logic returned by GetVML, so the action methods
        /// of VMLPageSolution can be called without a cast.
        /// </summary>
        new public VMLPageSolution vml
        {
            get
            {
                return base.GetVML<VMLPageSolution>();
            }
        }

        /// <summary>
        /// Each bindable value is an MViewType wrapper created in the constructor. The code here
        /// only writes .Value and does not replace a wrapper after construction.
        /// </summary>
        public MViewType<string> Header
        {
            get;
            set;
        }

        public MViewType<string> SolutionText
        {
            get;
            set;
        }

        /// <summary>
        /// Icon beside the solution text. It is loaded once in the constructor and not changed by
        /// SetErrorCodeData.
        /// </summary>
        public MViewType<ImageSource> SolutionTextImageSource
        {
            get;
            set;
        }

        /// <summary>
        /// Details document shown for the current code. It may hold null when the resource entry
        /// was not a FlowDocument.
        /// </summary>
        public MViewType<FlowDocument> SolutionDetails
        {
            get;
            set;
        }

        public MViewType<string> Routermodel
        {
            get;
            set;
        }

        public MViewType<string> WLANProfileName
        {
            get;
            set;
        }

        /// <summary>
        /// Regenerated on each load from the container's control state and the wlan flag.
        /// </summary>
        public MViewType<VMDAccessErrorControl> AccessErrorControlData
        {
            get;
            set;
        }

        public MViewType<VMDAccErrSolutionErrorDetailsControl> AccErrSolutionErrorDetailsControlData
        {
            get;
            set;
        }

        /// <summary>
        /// Static routed command shared by all instances. Each instance owns its own binding, which
        /// is created in the constructor.
        /// </summary>
        public static readonly RoutedCommand CMDTest = new RoutedCommand("CMDTest", typeof(VMPageSolution));
        public CommandBinding BindingCMDTest { get; set; }

        #endregion // Public properties


        #region Constructors + initialization

        /// <summary>
        /// Every wrapper is created before any Value is written, so no property hands out a null
        /// wrapper. The header, text and control data set here are placeholders that stay until
        /// SetErrorCodeData runs.
        /// </summary>
        public VMPageSolution()
        {
            // MViewType init.

            this.Header = new MViewType<string>(null);
            this.SolutionText = new MViewType<string>(null);

            this.Header.Value = "Überprüfung des eingerichteten Funknetzwerks (WLAN)";
            this.SolutionText.Value = "Überprüfen Sie, ob Sie sich in Reichweite des Funknetzwerks (WLAN) befinden. Wenn dies der Fall ist, klicken Sie auf \"Weiter\"";

            ImageLoaderExt imageLoaderExt = new ImageLoaderExt();
            imageLoaderExt.Image = ImagesEnum.ERROR_WIZ_HILFE_TEXT_IMAGE_64x64;
            this.SolutionTextImageSource = new MViewType<ImageSource>(null);
            // ProvideValue is called with a null service provider to obtain the image directly in
            // code rather than from XAML.
            this.SolutionTextImageSource.Value = imageLoaderExt.ProvideValue(null) as ImageSource;

            this.SolutionDetails = new MViewType<FlowDocument>(null);

            this.Routermodel = new MViewType<string>(null);
            this.WLANProfileName = new MViewType<string>(null);

            this.AccessErrorControlData = new MViewType<VMDAccessErrorControl>(null);
            this.AccErrSolutionErrorDetailsControlData = new MViewType<VMDAccErrSolutionErrorDetailsControl>(null);

            // The initial control state is NoRouterNoInet on LAN, with error details generated for
            // the INIT code.
            this.AccessErrorControlData.Value = AccessErrorControlDataGenerator.GenerateData(AECState.NoRouterNoInet, false);
            this.AccErrSolutionErrorDetailsControlData.Value = AccErrSolutionErrorDetailsDataGenerator.GenerateData(ErrorCode.INIT, false);

            this.BindingCMDTest = new CommandBinding(CMDTest);
            this.BindingCMDTest.Executed += new ExecutedRoutedEventHandler(BindingCMDTest_Executed);

            // In the designer the placeholders are set again, and the details use L1000 instead of
            // INIT, so the design surface shows a sample error.
            if (HelperDesignTime.IsInDesignTime)
            {
                this.Header.Value = "Überprüfung des eingerichteten Funknetzwerks (WLAN)";
                this.SolutionText.Value = "Überprüfen Sie, ob Sie sich in Reichweite des Funknetzwerks (WLAN) befinden. Wenn dies der Fall ist, klicken Sie auf \"Weiter\"";
                this.AccessErrorControlData.Value = AccessErrorControlDataGenerator.GenerateData(AECState.NoRouterNoInet, false);
                this.AccErrSolutionErrorDetailsControlData.Value = AccErrSolutionErrorDetailsDataGenerator.GenerateData(ErrorCode.L1000, false);
            }
        }

        #endregion // Constructors + initialization

        #region Commands
        private void BindingCMDTest_Executed(object sender, ExecutedRoutedEventArgs e)
        {
        }
        #endregion // Commands

        #region Internal helper
        /// <summary>
        /// Loads one diagnosis result. The wlan flag selects the LAN or WLAN variant of both
        /// generated control data sets.
        /// </summary>
        internal void SetErrorCodeData(ErrorCodeDataContainer data,bool wlan)
        {
            // Stored before anything else, so the button handler matches against the code whose
            // details are about to be shown.
            this._currentErrorCode = data.ErrorCode;

            // load data into viewmodel
            this.AccessErrorControlData.Value = AccessErrorControlDataGenerator.GenerateData(data.AccessErrorControlState, wlan);
            // The details control is generated from the raw code, while the access error control
            // above uses the state stored in the container.
            this.AccErrSolutionErrorDetailsControlData.Value = AccErrSolutionErrorDetailsDataGenerator.GenerateData(data.ErrorCode, wlan);
            this.Header.Value = data.SolutionHeader;
            this.SolutionText.Value = data.SolutionText;
            // Passing through null before the assignment means observers always see a change, even
            // when the new document is the same instance as the old one.
            this.SolutionDetails.Value = null;
            this.SolutionDetails.Value = data.SolutionDetails;

            // An empty string keeps the previously shown model, while null is a different
            // reference from String.Empty and is assigned. The profile name below follows the same
            // rule.
            if (data.Routermodel != String.Empty)
            {
                this.Routermodel.Value = data.Routermodel;
            }
            if (data.WLANProfileName != String.Empty)
            {
                this.WLANProfileName.Value = data.WLANProfileName;
            }
        }


        /// <summary>
        /// Maps a tag from the details document to an image. tag must not be null, because Equals
        /// is called on it. Tags 1 and 3 give the same image, unknown tags give the transparent
        /// image, and the result is never null despite the nullable return type.
        /// </summary>
        internal ImagesEnum? SolutionDetailsImageLoaded(string tag)
        {
            ImagesEnum imagesEnumType = ImagesEnum.IMG_TRANSPARENT;

            // Tags are compared as exact strings, so a value such as "01" or " 1" falls through to
            // the transparent image.
            if (tag.Equals("1"))
            {
                imagesEnumType = ImagesEnum.ERROR_WIZ_HILFE_DETAIL_64;
            }
            else if (tag.Equals("2"))
            {
                imagesEnumType = ImagesEnum.ERROR_WIZ_HILFE_DETAIL_LED_1;
            }
            else if (tag.Equals("3"))
            {
                // equals 1
                imagesEnumType = ImagesEnum.ERROR_WIZ_HILFE_DETAIL_64;
            }
            else if (tag.Equals("4"))
            {
                imagesEnumType = ImagesEnum.ERROR_WIZ_HILFE_INTERNET_T_ONLINE_LINK;
            }
            else if (tag.Equals("5"))
            {
                imagesEnumType = ImagesEnum.ERROR_WIZ_HILFE_LINKS_INTERNETOPTIONEN;
            }
            else if (tag.Equals("6"))
            {
                imagesEnumType = ImagesEnum.ERROR_WIZ_HILFE_FLUGZEUGMODUS_LINK;
            }
            return imagesEnumType;
        }

        /// <summary>
        /// note: could not use commands here, since it might be possible the FlowDocument can be cleared
        /// </summary>
        /// <param name="tag"></param>
        internal void SolutionDetailsBtnClicked(string tag)
        {
            // The first matching pair of code and tag wins. Every branch stores the current code
            // in the parameter's _InpixErrorCode before calling its action, and a pair that
            // matches no branch does nothing. Only L9100 and W8100 react to tag 2.
            if ((_currentErrorCode == ErrorCode.L3000 && tag.Equals("1")) ||
               (_currentErrorCode == ErrorCode.W3000 && tag.Equals("1"))
               )
            {
                this.vml.GetParam<WizAccessErrorParameter>()._InpixErrorCode = _currentErrorCode;
                this.vml.ActivateNetwAdapter();
            }

            else if ((_currentErrorCode == ErrorCode.L5200 && tag.Equals("1")) ||
               (_currentErrorCode == ErrorCode.L6330 && tag.Equals("1")) ||
               (_currentErrorCode == ErrorCode.W4000 && tag.Equals("1")) ||
               (_currentErrorCode == ErrorCode.W5330 && tag.Equals("1"))
               )
            {
                this.vml.GetParam<WizAccessErrorParameter>()._InpixErrorCode = _currentErrorCode;
                // These four codes from both the L and W families share the same action.
                this.vml.OpenTcpIpProperties();
            }

            else if ((_currentErrorCode == ErrorCode.W5310 && tag.Equals("1")))
            {
                this.vml.GetParam<WizAccessErrorParameter>()._InpixErrorCode = _currentErrorCode;
                this.vml.StartWLANDialing();
            }
            else if ((_currentErrorCode == ErrorCode.L6210 && tag.Equals("1")))
            {
                this.vml.GetParam<WizAccessErrorParameter>()._InpixErrorCode = _currentErrorCode;
                this.vml.StartWizConnCnfNewDSL();
            }
            else if ((_currentErrorCode == ErrorCode.W5320C && tag.Equals("1")))
            {
                this.vml.GetParam<WizAccessErrorParameter>()._InpixErrorCode = _currentErrorCode;
                this.vml.StartWizConnCnfNewWLAN();
            }
            else if ((_currentErrorCode == ErrorCode.L6220 && tag.Equals("1")))
            {
                this.vml.GetParam<WizAccessErrorParameter>()._InpixErrorCode = _currentErrorCode;
                this.vml.StartRASDialing();
            }
            else if ((_currentErrorCode == ErrorCode.L7310B && tag.Equals("1")) ||
                (_currentErrorCode == ErrorCode.L7200 && tag.Equals("1")) ||
                (_currentErrorCode == ErrorCode.L8100 && tag.Equals("1")) ||
                (_currentErrorCode == ErrorCode.L8110 && tag.Equals("1")) ||
                (_currentErrorCode == ErrorCode.L8200 && tag.Equals("1")) ||
                (_currentErrorCode == ErrorCode.L9310 && tag.Equals("1")) ||
                (_currentErrorCode == ErrorCode.L9422 && tag.Equals("1")) ||
                (_currentErrorCode == ErrorCode.W6310B && tag.Equals("1")) ||
                (_currentErrorCode == ErrorCode.W6200 && tag.Equals("1")) ||
                (_currentErrorCode == ErrorCode.W7100 && tag.Equals("1")) ||
                (_currentErrorCode == ErrorCode.W7110 && tag.Equals("1")) ||
                (_currentErrorCode == ErrorCode.W7200 && tag.Equals("1")) ||
                (_currentErrorCode == ErrorCode.W8310 && tag.Equals("1")) ||
                (_currentErrorCode == ErrorCode.W8422 && tag.Equals("1"))
             )
			{
				// The largest group: codes from both families with tag 1 open the gateway's web
				// interface; for example L9422 with tag 1 lands here.
				this.vml.GetParam<WizAccessErrorParameter>()._InpixErrorCode = _currentErrorCode;
                this.vml.OpenGatewayWebUI();
            }

            else if ((_currentErrorCode == ErrorCode.L9100 && tag.Equals("1")) ||
                (_currentErrorCode == ErrorCode.W8100 && tag.Equals("1")))
            {
                this.vml.GetParam<WizAccessErrorParameter>()._InpixErrorCode = _currentErrorCode;
                // For L9100/W8100, tag 1 starts StartAAK, while tag 2 of the same codes opens the
                // web interface in the next branch, so these codes offer two different buttons.
                this.vml.StartAAK();
            }

            else if ((_currentErrorCode == ErrorCode.L9100 && tag.Equals("2")) ||
                (_currentErrorCode == ErrorCode.W8100 && tag.Equals("2")))
            {
                this.vml.GetParam<WizAccessErrorParameter>()._InpixErrorCode = _currentErrorCode;
                this.vml.OpenGatewayWebUI();
            }

            else if ((_currentErrorCode == ErrorCode.L9410B && tag.Equals("1")) ||
                (_currentErrorCode == ErrorCode.W8410B && tag.Equals("1")))
            {
                this.vml.GetParam<WizAccessErrorParameter>()._InpixErrorCode = _currentErrorCode;
                this.vml.OpenGatewayWebUI();
            }

            else if ((_currentErrorCode == ErrorCode.L4000A && tag.Equals("1")) ||
                    (_currentErrorCode == ErrorCode.L8000A && tag.Equals("1")) || 
                    (_currentErrorCode == ErrorCode.W7000A && tag.Equals("1")))
            {
                this.vml.GetParam<WizAccessErrorParameter>()._InpixErrorCode = _currentErrorCode;
                // Only W7000A asks for the WLAN variant of the graphic: L4000A with tag 1 calls
                // ShowGrafic(false), and W7000A with tag 1 calls ShowGrafic(true).
                bool wlan = false;
                if (_currentErrorCode == ErrorCode.W7000A)
                {
                    wlan = true;
                }
                this.vml.ShowGrafic(wlan);
            }
        }

        #endregion // Internal helper
    }
}
