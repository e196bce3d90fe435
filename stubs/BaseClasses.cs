/*
 * Stand-in for the maker's MVShared.MView.BaseClasses library (not served by any registry): the page
 * logic and view-model bases and the page manager that the wizard derives from. The page manager
 * really keeps its pages, switches the active page, keeps the back stack and forwards the
 * wizard-button and page-view calls to the main logic.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using MVShared.MView.Helper;
using MVShared.View.Helper;

namespace MVShared.MView.BaseClasses
{
    public class ParameterBase
    {
    }

    public class VMPageBase
    {
        internal VMLPageBase _VML;

        public T GetVML<T>() where T : VMLPageBase
        {
            return _VML as T;
        }
    }

    public class VMMainBase : VMPageBase
    {
    }

    public abstract class VMLPageBase
    {
        public VMLPageManagBase _PM;
        internal VMPageBase _VM;
        public bool IsModified { get; set; }

        /// <summary>Creates the page's view model on first use and links it back to this page.</summary>
        public T GetVM<T>() where T : VMPageBase, new()
        {
            if (_VM == null)
            {
                _VM = new T();
                _VM._VML = this;
            }
            return _VM as T;
        }

        public VMPageBase GetVMBase()
        {
            return _VM;
        }

        public T GetParam<T>() where T : ParameterBase
        {
            return _PM.Parameter as T;
        }

        public virtual void OnInitPage() { }
        public virtual bool OnSetActive() { return PageCalledOnSetActive(this); }
        public virtual void OnShowPage() { PageCalledOnShowPage(this); }
        public virtual bool OnKillActive() { return PageCalledOnKillActive(this); }
        public virtual void OnHidePage() { PageCalledOnHidePage(this); }
        public virtual void OnCleanupPage() { PageCalledOnCleanupPage(this); }
        public virtual bool OnQueryIsModified() { return PageCalledOnQueryIsModified(this); }
        public virtual bool OnQueryCancel() { return PageCalledOnQueryCancel(this); }
        public virtual void OnCancel() { PageCalledOnCancel(this); }
        public virtual bool OnApply() { return PageCalledOnApply(this); }
        public virtual void OnOK() { PageCalledOnOK(this); }
        public virtual bool OnNext() { return PageCalledOnNext(this); }
        public virtual bool OnBack() { return PageCalledOnBack(this); }
        public virtual bool OnFinish() { return PageCalledOnFinish(this); }

        public void PageCalledOnInitPage(VMLPageBase page) { _PM.PageCalledOnInitPage(page); }
        public bool PageCalledOnSetActive(VMLPageBase page) { return _PM.PageCalledOnSetActive(page); }
        public void PageCalledOnShowPage(VMLPageBase page) { _PM.PageCalledOnShowPage(page); }
        public bool PageCalledOnKillActive(VMLPageBase page) { return _PM.PageCalledOnKillActive(page); }
        public void PageCalledOnHidePage(VMLPageBase page) { _PM.PageCalledOnHidePage(page); }
        public void PageCalledOnCleanupPage(VMLPageBase page) { _PM.PageCalledOnCleanupPage(page); }
        public bool PageCalledOnQueryIsModified(VMLPageBase page) { return _PM.PageCalledOnQueryIsModified(page); }
        public bool PageCalledOnQueryCancel(VMLPageBase page) { return _PM.PageCalledOnQueryCancel(page); }
        public void PageCalledOnCancel(VMLPageBase page) { _PM.PageCalledOnCancel(page); }
        public bool PageCalledOnApply(VMLPageBase page) { return _PM.PageCalledOnApply(page); }
        public void PageCalledOnOK(VMLPageBase page) { _PM.PageCalledOnOK(page); }
        public bool PageCalledOnNext(VMLPageBase page) { return _PM.PageCalledOnNext(page); }
        public bool PageCalledOnBack(VMLPageBase page) { return _PM.PageCalledOnBack(page); }
        public bool PageCalledOnFinish(VMLPageBase page) { return _PM.PageCalledOnFinish(page); }
    }

    public abstract class VMLPageBaseEx<TVM, TParam> : VMLPageBase
        where TVM : VMPageBase, new()
        where TParam : ParameterBase
    {
        public TVM vm
        {
            get { return GetVM<TVM>(); }
        }

        public TParam GetParam()
        {
            return GetParam<TParam>();
        }
    }

    /// <summary>
    /// The main logic of a wizard: it owns the page managers and realises what they ask for.
    /// </summary>
    public class VMLMainBase
    {
        public virtual bool OnSetStack(VPageBackStackInfoStack stack, VMLPageBase actPage) { return true; }
        public virtual void OnRealizeClose(WizCloseState closedState) { }
        public virtual bool OnSetButtonNavigation(NavigBottomBtnID id, NavigBottomParameter para) { return true; }
        public virtual bool OnSetPageView(VMLPageManagBase pageManager, VMLPageBase newPage) { return true; }
        public virtual void OnSetWizardButtons(VMLPageManagBase.PageManagWizButtonsFlags flags) { }
    }

    public abstract class VMLPageManagBase
    {
        public enum PageManagWizButtonsFlags
        {
            ExtendedStateReset,
            WIZ_BUTTONS_CUSTOME1,
            PMWB_isEnabled_CMDHotlinePage,
            normalfinish,
            close
        }

        private readonly Dictionary<int, VMLPageBase> _pages = new Dictionary<int, VMLPageBase>();
        private readonly HashSet<VMLPageBase> _initializedPages = new HashSet<VMLPageBase>();
        private readonly Stack _pageBackStack = new Stack();
        private VMLPageBase _activePage;

        public VMLMainBase _vmlMainBase;
        public ParameterBase Parameter { get; set; }
        public Window wndOwnable { get; set; }
        public string AbortButtonText { get; set; }
        public PageManagWizButtonsFlags WizardButtons { get; private set; }

        public virtual bool Create()
        {
            _pages.Clear();
            _initializedPages.Clear();
            _pageBackStack.Clear();
            _activePage = null;
            return true;
        }

        public void AddPage(VMLPageBase page, int pageId)
        {
            page._PM = this;
            _pages[pageId] = page;
        }

        public VMLPageBase GetActivePage()
        {
            return _activePage;
        }

        public VMLPageBase GetPage(int pageId)
        {
            VMLPageBase page;
            return _pages.TryGetValue(pageId, out page) ? page : null;
        }

        public VMLMainBase GetVMLMainBase()
        {
            return _vmlMainBase;
        }

        public bool SetActivePage(int pageId, bool pushOnBackStack)
        {
            return SetActivePage(pageId, pushOnBackStack, false);
        }

        /// <summary>
        /// Switches to a registered page: the active page may refuse to be left (when leaveActive
        /// is set), the new page is initialised once, activated, shown through the main logic and
        /// then told that it is shown.
        /// </summary>
        public bool SetActivePage(int pageId, bool pushOnBackStack, bool leaveActive)
        {
            VMLPageBase page = GetPage(pageId);
            if (page == null)
            {
                return false;
            }
            if (_activePage != null)
            {
                if (leaveActive && !_activePage.OnKillActive())
                {
                    return false;
                }
                _activePage.OnHidePage();
                if (pushOnBackStack)
                {
                    _pageBackStack.Push(_activePage);
                }
            }
            if (_initializedPages.Add(page))
            {
                page.OnInitPage();
            }
            _activePage = page;
            page.OnSetActive();
            OnRealizePageView(page);
            OnRealizePageBackStackView(_pageBackStack, page);
            page.OnShowPage();
            return true;
        }

        public void SetWizardButtons(PageManagWizButtonsFlags flags)
        {
            WizardButtons = flags;
            if (_vmlMainBase != null)
            {
                _vmlMainBase.OnSetWizardButtons(flags);
            }
        }

        /// <summary>Runs the cleanup of every page that was initialised, then realises the close.</summary>
        public void CloseWizWithCleanup(WizCloseState closedState)
        {
            foreach (VMLPageBase page in _initializedPages)
            {
                page.OnCleanupPage();
            }
            _initializedPages.Clear();
            OnRealizeClose(closedState);
        }

        public void ImformCmdReqFinish()
        {
            CloseWizWithCleanup(WizCloseState.returnandcontinue);
        }

        public virtual bool OnRealizePageView(VMLPageBase newPage)
        {
            return _vmlMainBase == null || _vmlMainBase.OnSetPageView(this, newPage);
        }

        public virtual bool OnRealizePageBackStackView(Stack pageBackStack, VMLPageBase actPage)
        {
            return true;
        }

        public virtual bool OnRealizeBottomButton(NavigBottomBtnID id, NavigBottomParameter bpara)
        {
            return false;
        }

        public virtual void OnRealizeClose(WizCloseState closedState) { }
        public virtual string GetResourceString(int? pageid, string key) { return null; }
        public virtual object GetResourceObject(int? pageid, string key) { return null; }

        public virtual void PageCalledOnInitPage(VMLPageBase page) { }
        public virtual bool PageCalledOnSetActive(VMLPageBase page) { return true; }
        public virtual void PageCalledOnShowPage(VMLPageBase page) { }
        public virtual bool PageCalledOnKillActive(VMLPageBase page) { return true; }
        public virtual void PageCalledOnHidePage(VMLPageBase page) { }
        public virtual void PageCalledOnCleanupPage(VMLPageBase page) { }
        public virtual bool PageCalledOnQueryIsModified(VMLPageBase page) { return false; }
        public virtual bool PageCalledOnQueryCancel(VMLPageBase page) { return true; }
        public virtual void PageCalledOnCancel(VMLPageBase page) { }
        public virtual bool PageCalledOnApply(VMLPageBase page) { return true; }
        public virtual void PageCalledOnOK(VMLPageBase page) { }
        public virtual bool PageCalledOnNext(VMLPageBase page) { return true; }
        public virtual bool PageCalledOnBack(VMLPageBase page) { return true; }
        public virtual bool PageCalledOnFinish(VMLPageBase page) { return true; }
    }
}
