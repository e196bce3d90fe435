/*
 * Page manager for the wizard's bottom navigation bar. Create runs the base setup, then registers
 * a single VMLNavigBottom page under PAGEBOTTOMNAVIG_COMMON with this manager as its owner, and
 * makes it the active page. Its bool page callbacks return true without further work, and the
 * modified query reports the page's own flag. SetButtonNavigation passes button changes to the
 * active page when that page implements IVMLWizNavigButton, so the bottom-bar page receives them.
 */
using WizAccessErrorNS;
using MVShared.MView.BaseClasses;
using MVShared.MView.Helper;
using System;
using System.IO;

namespace WizAccessErrorNS.Shared.MView
{
    class VMLNavigBottomManagWizAccessError : VMLPageManagBase, IVMLWizNavigButton
    {
        public VMLNavigBottomManagWizAccessError()
        { }

        public override bool OnRealizePageView(VMLPageBase newPage)
        {
            return base.OnRealizePageView(newPage);
        }

        /// <summary>
        /// If base creation fails, this returns false before any page is added; otherwise the
        /// result tells whether the bar page could be activated.
        /// </summary>
        public override bool Create()
        {
            bool retVal = false;

            retVal = base.Create();

            if (!retVal)
            {
                return retVal;
            }

            NavigBottom.VMLNavigBottom vmlNavigBottom = new WizAccessErrorNS.NavigBottom.VMLNavigBottom();
            // The page reaches its manager's callbacks through _PM, so the link is set before the
            // page is registered.
            vmlNavigBottom._PM = this;
            AddPage(vmlNavigBottom, (int)WizardPageIDs.PAGEBOTTOMNAVIG_COMMON);

            retVal = SetActivePage((int)WizardPageIDs.PAGEBOTTOMNAVIG_COMMON, false);
            return retVal;
        }


        #region Page Delegate callback methods
        public override void PageCalledOnInitPage(VMLPageBase page)
        {
            base.PageCalledOnInitPage(page);
        }

        /// <summary>
        /// Returning true lets the page change go ahead, and the other bool callbacks below work
        /// the same way.
        /// </summary>
        public override bool PageCalledOnSetActive(VMLPageBase page)
        {
            return true;
        }

        public override void PageCalledOnShowPage(VMLPageBase page)
        {

        }


        public override bool PageCalledOnKillActive(VMLPageBase page)
        {
            return true;
        }

        public override void PageCalledOnHidePage(VMLPageBase page)
        {

        }

        public override void PageCalledOnCleanupPage(VMLPageBase page)
        {

        }

        public override bool PageCalledOnQueryIsModified(VMLPageBase page)
        {
            // This is true only for a non-null page whose IsModified is exactly true.
            return (page != null && page.IsModified == true);
        }

        public override bool PageCalledOnQueryCancel(VMLPageBase page)
        {
            return true;
        }

        public override void PageCalledOnCancel(VMLPageBase page)
        {

        }


        public override bool PageCalledOnApply(VMLPageBase page)
        {
            return true;
        }

        public override void PageCalledOnOK(VMLPageBase page)
        {

        }

        public override bool PageCalledOnNext(VMLPageBase page)
        {
            return true;
        }

        public override bool PageCalledOnBack(VMLPageBase page)
        {
            return true;
        }

        public override bool PageCalledOnFinish(VMLPageBase page)
        {
            return true;
        }
        #endregion Page Delegate callback methods



        #region public IVMLWizNavigButton interface methods
        /// <summary>
        /// Returns false when no page is active or the active page does not implement the
        /// interface, and otherwise returns that page's own result; with VMLNavigBottom active, the
        /// call ends in its VMNavigBottom view model.
        /// </summary>
        public bool SetButtonNavigation(MVShared.View.Helper.NavigBottomBtnID id, NavigBottomParameter para)
        {
            bool retval = false;
            VMLPageBase page = GetActivePage();
            if (page != null)
            {
                IVMLWizNavigButton iib = page as IVMLWizNavigButton;
                if (iib != null)
                {
                    retval = iib.SetButtonNavigation(id, para);
                }
            }
            return retval;
        }
        #endregion public IVMLWizNavigButton interface methods
    }
}
