/*
 * Builds an ErrorCodeDataContainer for one diagnosis code by reading language resources keyed by
 * the code's name plus a fixed suffix. The first resource container supplies the state image,
 * control state and error message, and the solution container supplies header, text and details.
 * Router model, WLAN profile name and the router's last error texts come from the caller and are
 * attached only for the codes that use them. Unsupported numeric state values stop generation with
 * an exception rather than returning a partial container.
 */
#region Using
using System;
using System.Windows.Documents;
#endregion // Using

namespace WizAccessErrorNS.Shared.View.Helper
{
    internal class ErrorCodeDataGenerator
    {
        /// <summary>
        /// Suffixes appended to the code name to form resource keys; for example ErrorCode.L3000
        /// with _solutionTextTail looks up L3000_SolutionText. String and document entries give
        /// null when the entry has another type, because they are read with as-casts.
        /// </summary>
        private const string _errorMessageTail = "_ErrorMessage";
        private const string _errorMessageImageTail = "_ErrorMessageImage";
        private const string _errorStateImageTail = "_ErrorStateImage";
        private const string _accessErrorControlStateTail = "_AccessErrorControlState";
        private const string _solutionHeaderTail = "_SolutionHeader";
        private const string _solutionTextTail = "_SolutionText";
        private const string _solutionImageTail = "_SolutionImage";
        private const string _solutionDetailsTail = "_SolutionDetails";
        /// <summary>
        /// Stateless. Each call reads the resources again through the factory's
        /// LanguageResourceManager and returns a new container.
        /// </summary>
        internal static ErrorCodeDataContainer GenerateData(ErrorCode code, bool wlan, string strRouterModel,string strRouterModelLastConnectionError,string strWLANProfileName,string strRouterModelLastAuthErrorInfo)
        {
           ErrorCodeDataContainer data = new ErrorCodeDataContainer(code);

            // ERRORSTATE DATA
            int resourceIndex = (int)WizAccessErrorResourceContainer.ErrorStateImage;

            string errorStateImageKey = code.ToString() + _errorStateImageTail;
            // The entry is cast straight to int, so a missing or non-integer entry fails here
            // before the value checks run.
            int errorStateImageValue = (int)WizAccessErrorNS.Shared.MView.WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.GetRDEntry(resourceIndex, errorStateImageKey);
            // Only two numeric values are accepted, and Status_Okay maps to the container's OK
            // value. Any other number throws NotSupportedException, so the caller gets no
            // container for that code.
            if (errorStateImageValue == (int)ErrorStateImage.Status_Okay)
            {
                data.ErrorStateImage = ErrorStateImage.OK;
            }
            else if (errorStateImageValue == (int)ErrorStateImage.Problem)
            {
                data.ErrorStateImage = ErrorStateImage.Problem;
            }
            else
            {
                throw new NotSupportedException("the value for the errorStateImage is not supported");
            }

            // AccessErrorControl Data
            string accessErrorControlStateKey = code.ToString() + _accessErrorControlStateTail;
            int accessErrorControlStateValue = (int)WizAccessErrorNS.Shared.MView.WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.GetRDEntry(resourceIndex, accessErrorControlStateKey);
            // Each accepted number maps to the AECState member with the same value. These six
            // states are the whole supported set, and anything else throws.
            if (accessErrorControlStateValue == (int)AECState.HardwareError)
            {
                data.AccessErrorControlState = AECState.HardwareError;
            }
            else if (accessErrorControlStateValue == (int)AECState.Inet)
            {
                data.AccessErrorControlState = AECState.Inet;
            }
            else if (accessErrorControlStateValue == (int)AECState.NoRouterNoInet)
            {
                data.AccessErrorControlState = AECState.NoRouterNoInet;
            }
            else if (accessErrorControlStateValue == (int)AECState.RouterErrorNoInet)
            {
                data.AccessErrorControlState = AECState.RouterErrorNoInet;
            }
            else if (accessErrorControlStateValue == (int)AECState.RouterOKNoInet)
            {
                data.AccessErrorControlState = AECState.RouterOKNoInet;
            }
            else if (accessErrorControlStateValue == (int)AECState.RASNotConnectedNoInet)
            {
                data.AccessErrorControlState = AECState.RASNotConnectedNoInet;
            }
            else
            {
                throw new NotSupportedException("the value for the accessErrorControlState is not supported");
            }


            // ERRORMESSAGE DATA

            string errorMessageImageKey = code.ToString() + _errorMessageImageTail;
            int errorMessageImageValue = (int)WizAccessErrorNS.Shared.MView.WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.GetRDEntry(resourceIndex, errorMessageImageKey);
            if (errorMessageImageValue == (int)ErrorMessageImage.Cross)
            {
                data.ErrorMessageImage = ErrorMessageImage.X;
            }

            if (errorMessageImageValue == (int)ErrorMessageImage.ExclamationMark)
            {
                data.ErrorMessageImage = ErrorMessageImage.ExclamationMark;

            }

            string errorMessageKey = code.ToString() + _errorMessageTail;
            // The as-cast yields null when the entry is not a string, which leaves ErrorMessage
            // null instead of failing.
            data.ErrorMessage = WizAccessErrorNS.Shared.MView.WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.GetRDEntry(resourceIndex, errorMessageKey) as string;



            // SOLUTION DATA

            resourceIndex = (int)WizAccessErrorResourceContainer.SolutionData;

            string solutionHeaderKey = code.ToString() + _solutionHeaderTail;
            data.SolutionHeader = WizAccessErrorNS.Shared.MView.WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.GetRDEntry(resourceIndex, solutionHeaderKey) as string;

            string solutionTextKey = code.ToString() + _solutionTextTail;
            data.SolutionText = WizAccessErrorNS.Shared.MView.WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.GetRDEntry(resourceIndex, solutionTextKey) as string;

            
            // For these two codes the router model is appended as the end of a sentence: text T
            // with model M becomes "T M.".
            if (code == ErrorCode.L9310 || code == ErrorCode.W8310)
            {
                data.SolutionText = data.SolutionText + " " + strRouterModel + ".";
            }

            string solutionImageKey = code.ToString() + _solutionImageTail;
            int solutionImageValue = (int)WizAccessErrorNS.Shared.MView.WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.GetRDEntry(resourceIndex, solutionImageKey);


            string solutionDetailsKey = code.ToString() + _solutionDetailsTail;

            // Router model and WLAN profile name are copied for every code, including null values
            // passed by the caller.
            data.Routermodel = strRouterModel;
            data.WLANProfileName = strWLANProfileName;
            // Authentication-failure codes keep the router's last auth info only when it is
            // neither null nor empty. Otherwise the container field keeps its initial value.
            if (ErrorCode.L9421 == data.ErrorCode || ErrorCode.L9422 == data.ErrorCode || ErrorCode.L9423 == data.ErrorCode ||
              ErrorCode.W8421 == data.ErrorCode || ErrorCode.W8422 == data.ErrorCode || ErrorCode.W8423 == data.ErrorCode)
            {
                if (strRouterModelLastAuthErrorInfo != null)
                {
                    if (!strRouterModelLastAuthErrorInfo.Equals(String.Empty))
                    {
                        data.RouterLastAuthErrorInfo = strRouterModelLastAuthErrorInfo;
                    }
                }

            }
            // For the last-connection-error codes the details are not read from resources. The
            // caller's error text becomes a FlowDocument with one paragraph holding a single Run,
            // so text E shows as the document E.
            if (ErrorCode.L9420 == data.ErrorCode || ErrorCode.W8420 == data.ErrorCode)
            {
                data.RouterLastConnectionError = strRouterModelLastConnectionError;

                Paragraph parTime = new Paragraph();
                Run runRouterModelLastConnectionError = new Run(strRouterModelLastConnectionError);
                parTime.Inlines.Add(runRouterModelLastConnectionError);

                data.SolutionDetails = new FlowDocument(parTime);

            }
            else
            {
                // All other codes take their details document from the solution container; an
                // entry that is not a FlowDocument gives null details.
                data.SolutionDetails = WizAccessErrorNS.Shared.MView.WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.GetRDEntry(resourceIndex, solutionDetailsKey) as FlowDocument;
            }
            return data;
        }
    }
}
