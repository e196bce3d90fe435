/*
 * Logic-side page for the wizard's bottom navigation bar. OnInitPage fetches the shared
 * VMNavigBottom view model. OnShowPage gives the abort, commit, finished and next buttons their
 * localized labels and makes them visible, then reports to the manager. The other lifecycle
 * overrides only forward to the manager callbacks. SetButtonNavigation, reached through the
 * bottom-bar manager, applies later button changes to the same view model.
 */
using WizAccessErrorNS.Shared.MView;
using System.Windows;
using MVShared.MView.BaseClasses;
using MVShared.MView.Helper;
using MCommon;

namespace WizAccessErrorNS.NavigBottom
{
    class VMLNavigBottom : VMLPageBase, MVShared.MView.Helper.IVMLWizNavigButton
    {
        /// <summary>
        /// This is null until OnInitPage runs, and both methods that use it check for null first.
        /// </summary>
        private MVShared.MView.Helper.VMNavigBottom vm;

        public override void OnInitPage()
        {
            base.OnInitPage();
            base.PageCalledOnInitPage(this);
            // The view model is fetched after the base init and the manager callback have run.
            vm = base.GetVM<MVShared.MView.Helper.VMNavigBottom>();
        }

        public override bool OnSetActive()
        {
            return base.PageCalledOnSetActive(this);
        }
        public override void OnShowPage()
        {
            if (vm != null)
            {
                // Each label is read by key from the bottom bar's resource dictionary, and an
                // entry that is not a string comes back as null.
                string resNavigBtnNext = WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.GetRDEntry((int?)WizardPageIDs.PAGEBOTTOMNAVIG_COMMON, "StringBtnNext") as string;
                string resNavigBtnAbort = WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.GetRDEntry((int?)WizardPageIDs.PAGEBOTTOMNAVIG_COMMON, "StringBtnAbort") as string;
                string resNavigBtnCommit = WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.GetRDEntry((int?)WizardPageIDs.PAGEBOTTOMNAVIG_COMMON, "StringBtnCommit") as string;
                string resNavigBtnFinished = WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.GetRDEntry((int?)WizardPageIDs.PAGEBOTTOMNAVIG_COMMON, "StringBtnFinished") as string;

                // All four buttons get Visible and the same three flags, and pages can change them
                // later through SetButtonNavigation.
                vm.SetBtnAbort(new NavigBottomParameter(resNavigBtnAbort, Visibility.Visible, true, false, false));
                vm.SetBtnCommit(new NavigBottomParameter(resNavigBtnCommit, Visibility.Visible, true, false, false));
                vm.SetBtnFinished(new NavigBottomParameter(resNavigBtnFinished, Visibility.Visible, true, false, false));
                vm.SetBtnNext(new NavigBottomParameter(resNavigBtnNext, Visibility.Visible, true, false, false));
            }

            // The manager callback runs after the buttons are set, so it sees the labelled
            // buttons.
            base.PageCalledOnShowPage(this);
        }
        public override bool OnKillActive()
        {
            return base.PageCalledOnKillActive(this);
        }
        public override void OnHidePage()
        {
            base.PageCalledOnHidePage(this);
        }
        public override void OnCleanupPage()
        {
            base.PageCalledOnCleanupPage(this);
        }

        public override bool OnQueryIsModified()
        {
            return base.PageCalledOnQueryIsModified(this);
        }

        public override bool OnQueryCancel()
        {
            return base.PageCalledOnQueryCancel(this);
        }

        public override void OnCancel()
        {
            base.PageCalledOnCancel(this);
        }

        #region public IVMLWizNavigButton interface methods
        /// <summary>
        /// Returns false before OnInitPage has run, because vm is still null then; otherwise
        /// returns the view model's result.
        /// </summary>
        public bool SetButtonNavigation(MVShared.View.Helper.NavigBottomBtnID id, NavigBottomParameter para)
        {
            if (vm == null)
            {
                return false;
            }

            return vm.SetButtonNavigation(id, para);
        }
        #endregion public IVMLWizNavigButton interface methods
    }
}
