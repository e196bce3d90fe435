/*
 * Main logic of the wizard, the VML for VMWizAccessErrorMain. It creates the wizard parameter,
 * the page manager with the four pages and the bottom-bar manager, opens on the result page and
 * realises what the page manager asks for: the back stack, the page view, the bottom buttons, each
 * page's wizard-button set and the close. When the wizard closes, Closed hands the caller the
 * result recorded in the parameter.
 */
using System;
using System.Windows;
using MVShared.MView.BaseClasses;
using MVShared.MView.Helper;
using MVShared.View.Helper;
using WizAccessErrorNS.Shared.MView;

namespace WizAccessErrorNS.Main
{
    public class VMLWizAccessErrorMain : VMLMainBase
    {
        public WizAccessErrorParameter _ParWizAccessError;
        public VMWizAccessErrorMain vm;
        internal VMLPageManagWizAccessError _PageManager;
        internal VMLNavigBottomManagWizAccessError _NavigBottomManager;

        /// <summary>Shows the view of the page that becomes active; set by the host.</summary>
        public Action<VMLPageBase> ShowPageView;

        /// <summary>The back stack that the page manager last realised.</summary>
        public VPageBackStackInfoStack BackStack { get; private set; }

        public event EventHandler<WizAccessErrorResult> Closed;

        public VMLWizAccessErrorMain()
        {
            vm = new VMWizAccessErrorMain();
            _ParWizAccessError = new WizAccessErrorParameter();
            _NavigBottomManager = new VMLNavigBottomManagWizAccessError();
            _NavigBottomManager._vmlMainBase = this;
            _NavigBottomManager.Parameter = _ParWizAccessError;
            _PageManager = new VMLPageManagWizAccessError();
            _PageManager._vmlMainBase = this;
            _PageManager.Parameter = _ParWizAccessError;
        }

        /// <summary>Creates the bottom bar, then the pages, which open on the result page.</summary>
        public bool Create(Window owner)
        {
            _PageManager.wndOwnable = owner;
            _NavigBottomManager.wndOwnable = owner;
            _PageManager.AbortButtonText = _PageManager.GetResourceString((int)WizardPageIDs.PAGEBOTTOMNAVIG_COMMON, "StringBtnAbort");
            return _NavigBottomManager.Create() && _PageManager.Create();
        }

        public VMLPageBase GetActivePage()
        {
            return _PageManager.GetActivePage();
        }

        public VMNavigBottom GetNavigBottom()
        {
            return _NavigBottomManager.GetActivePage().GetVMBase() as VMNavigBottom;
        }

        public override bool OnSetStack(VPageBackStackInfoStack stack, VMLPageBase actPage)
        {
            BackStack = stack;
            return true;
        }

        public override bool OnSetPageView(VMLPageManagBase pageManager, VMLPageBase newPage)
        {
            if (pageManager == _PageManager && ShowPageView != null)
            {
                ShowPageView(newPage);
            }
            return true;
        }

        public override bool OnSetButtonNavigation(NavigBottomBtnID id, NavigBottomParameter para)
        {
            return _NavigBottomManager.SetButtonNavigation(id, para);
        }

        /// <summary>
        /// Realises a page's wizard-button set on the bottom bar; each set replaces the one before
        /// and hides Back, which a page shows again itself where it needs it.
        /// </summary>
        public override void OnSetWizardButtons(VMLPageManagBase.PageManagWizButtonsFlags flags)
        {
            VMNavigBottom navigBottom = GetNavigBottom();
            if (navigBottom == null)
            {
                return;
            }
            Func<string, bool, NavigBottomParameter> button = (key, visible) => new NavigBottomParameter(
                WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.GetRDEntry((int?)WizardPageIDs.PAGEBOTTOMNAVIG_COMMON, key) as string,
                visible ? Visibility.Visible : Visibility.Collapsed, visible, false, false);
            bool reset = flags == VMLPageManagBase.PageManagWizButtonsFlags.ExtendedStateReset;
            bool normalFinish = flags == VMLPageManagBase.PageManagWizButtonsFlags.normalfinish;
            navigBottom.SetBtnAbort(button("StringBtnAbort", flags != VMLPageManagBase.PageManagWizButtonsFlags.close));
            navigBottom.SetBtnCommit(button("StringBtnCommit", reset || flags == VMLPageManagBase.PageManagWizButtonsFlags.WIZ_BUTTONS_CUSTOME1));
            navigBottom.SetBtnFinished(button("StringBtnFinished", reset || normalFinish || flags == VMLPageManagBase.PageManagWizButtonsFlags.close));
            navigBottom.SetBtnNext(button("StringBtnNext", reset || normalFinish));
            navigBottom.SetButtonNavigation(NavigBottomBtnID.NavigButtonBack, new NavigBottomParameter(null, Visibility.Collapsed, false, false, false));
        }

        public override void OnRealizeClose(WizCloseState closedState)
        {
            Closed?.Invoke(this, _ParWizAccessError._WizAccessErrorResult);
        }

        #region bottom buttons
        public void NavigNext()
        {
            GetActivePage().OnNext();
        }

        public void NavigBack()
        {
            GetActivePage().OnBack();
        }

        public void NavigFinish()
        {
            if (GetActivePage().OnFinish())
            {
                _PageManager.CloseWizWithCleanup(WizCloseState.returnandcontinue);
            }
        }

        public void NavigCancel()
        {
            if (GetActivePage().OnQueryCancel())
            {
                GetActivePage().OnCancel();
                _PageManager.CloseWizWithCleanup(WizCloseState.returnandcontinue);
            }
        }
        #endregion bottom buttons
    }
}
