/*
 * Main page manager for the wizard's content pages. Create runs the base setup and registers the
 * fault, hotline, result and solution pages, each with this manager as _PM. It then subscribes to
 * the model's internet-availability event and opens on the result page. Resource lookups go to the
 * shared language resource manager. Close, bottom-button and back-stack requests are handed to the
 * main logic object _vmlMainBase. The bool page callbacks return true, except the modified query,
 * which reports the page's flag.
 */
using WizAccessErrorNS;
using MVShared.MView.BaseClasses;
using MVShared.MView.Helper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using WizAccessErrorNS.Shared.MView;

namespace WizAccessErrorNS.Shared.MView
{
    class VMLPageManagWizAccessError : VMLPageManagBase
    {
        /// <summary>
        /// The running Application, seen as the app model; it is set in Create and used to reach
        /// the main model.
        /// </summary>
        private MVShared.Model.ITAHMAppModelMain    _tahmAppModelMain;
        /// <summary>
        /// The main model whose INetAvailableStateChanged event this manager listens to.
        /// </summary>
        private MCommon.ModelMain                   _modelmain;
 
        public VMLPageManagWizAccessError()
        { }

        public override bool OnRealizePageView(VMLPageBase newPage)
        {
            return base.OnRealizePageView(newPage);
        }

        public override bool Create()
        {
            bool  retVal = false;

            retVal = base.Create();

            // If base creation fails, this returns false before any page is added or any event is
            // subscribed.
            if (!retVal)
            {
                return retVal;
            }

            WizAccessErrorNS.PageFault.VMLPageFault PageFault = new WizAccessErrorNS.PageFault.VMLPageFault();
            PageFault._PM = this;
            AddPage(PageFault, (int)WizardPageIDs.PAGE_FAULT);

            WizAccessErrorNS.PageHotlineCall.VMLPageHotlineCall PageHotlineCall = new WizAccessErrorNS.PageHotlineCall.VMLPageHotlineCall();
            PageHotlineCall._PM = this;
            AddPage(PageHotlineCall, (int)WizardPageIDs.PAGE_HOTLINECALL);

            WizAccessErrorNS.PageResult.VMLPageResult PageResult = new WizAccessErrorNS.PageResult.VMLPageResult();
            PageResult._PM = this;
            AddPage(PageResult, (int)WizardPageIDs.PAGE_RESULT);

            WizAccessErrorNS.PageSolution.VMLPageSolution PageSolution = new WizAccessErrorNS.PageSolution.VMLPageSolution();
            PageSolution._PM = this;
            AddPage(PageSolution, (int)WizardPageIDs.PAGE_SOLUTION);

            // Create needs the running Application to implement ITAHMAppModelMain, because with
            // `as` any other type gives null and the next line would throw.
            _tahmAppModelMain = Application.Current as MVShared.Model.ITAHMAppModelMain;
            _modelmain = _tahmAppModelMain.GetModelMain();
            _modelmain.INetAvailableStateChanged += INetAvailable_StateChanged;

            // The start page is the result page, not the fault page registered first, and the
            // return value reports whether activating it worked.
            retVal = SetActivePage((int)WizardPageIDs.PAGE_RESULT, false);
            return retVal;
        }

        /// <summary>
        /// Builds a fresh stack instead of copying the pages. If any back history exists, it holds
        /// one entry with ID -1; otherwise it is empty. For example, a back stack of 3 pages
        /// becomes one entry, and 0 pages becomes an empty stack. The main logic gets this stack
        /// with the active page.
        /// </summary>
        public override bool OnRealizePageBackStackView(Stack pageBackStack, VMLPageBase actPage)
        {
            MVShared.View.Helper.VPageBackStackInfoStack pageBackStackInfoStackNEW = new MVShared.View.Helper.VPageBackStackInfoStack();

            //first push the main homepage
            if (pageBackStack.Count > 0)
            {
                pageBackStackInfoStackNEW.Push(-1, "dummy");
            }

            return _vmlMainBase.OnSetStack(pageBackStackInfoStackNEW, actPage);
        }
        
        public override string GetResourceString(int? pageid, string key)
        {
            // With `as string`, an entry of another type comes back as null instead of throwing.
            return WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.GetRDEntry(pageid,key) as string;
        }

        public override object GetResourceObject(int? pageid, string key)
        {
            return WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.GetRDEntry(pageid, key);
        }

         
        #region Page Manager Wizard methods
        public override void OnRealizeClose(WizCloseState closedState)
        {
            _vmlMainBase.OnRealizeClose(closedState);
        }

        public override bool OnRealizeBottomButton(MVShared.View.Helper.NavigBottomBtnID id, NavigBottomParameter bpara)
        {
           // Bottom-button requests from pages, such as the fault page hiding Next, reach the main
           // logic object here.
           return _vmlMainBase.OnSetButtonNavigation(id, bpara);
        }

        #endregion Page Manager Wizard methods



        #region Page Delegate callback methods
        public override void PageCalledOnInitPage(VMLPageBase page)
        {
            base.PageCalledOnInitPage(page);
        }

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


        #region Private class event subscription methods

        private void INetAvailable_StateChanged(object sender, MCommon.MISCBCustomEventArgs<bool?> e)
        {
            if (e != null)
            {
                // Data is a bool?, so `== true` excludes both false and null.
                if (e.Data == true)
                {

                }
            }
        }


        #endregion Private class event subscription methods
    }
}
