/*
 * Stand-in for the maker's MVShared.MView.Helper and data-binding helpers (not served by any
 * registry): bottom-bar parameters and view model, design-time and window helpers, the close
 * state, the language container base, the bindable value wrapper and the observable collection.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using MVShared.MView.BaseClasses;
using MVShared.View.Helper;

namespace MVShared.MView.Helper
{
    public enum WizCloseState
    {
        returnandcontinue
    }

    public class BaseLanguageResourceContainer
    {
    }

    public class NavigBottomParameter
    {
        public NavigBottomParameter(string text, Visibility visibility_back, bool isEnabled_back, bool isDefaulted_back = false, bool isAlternative_back = false)
        {
            Text = text;
            Visibility = visibility_back;
            IsEnabled = isEnabled_back;
            IsDefaulted = isDefaulted_back;
            IsAlternative = isAlternative_back;
        }

        public string Text { get; private set; }
        public Visibility Visibility { get; private set; }
        public bool IsEnabled { get; private set; }
        public bool IsDefaulted { get; private set; }
        public bool IsAlternative { get; private set; }
    }

    public interface IVMLWizNavigButton
    {
        bool SetButtonNavigation(NavigBottomBtnID id, NavigBottomParameter para);
    }

    /// <summary>View model of the bottom bar: one bindable parameter per button.</summary>
    public class VMNavigBottom : VMPageBase
    {
        public DatabindingHelper.MViewType<NavigBottomParameter> BtnAbort { get; } = new DatabindingHelper.MViewType<NavigBottomParameter>(null);
        public DatabindingHelper.MViewType<NavigBottomParameter> BtnCommit { get; } = new DatabindingHelper.MViewType<NavigBottomParameter>(null);
        public DatabindingHelper.MViewType<NavigBottomParameter> BtnFinished { get; } = new DatabindingHelper.MViewType<NavigBottomParameter>(null);
        public DatabindingHelper.MViewType<NavigBottomParameter> BtnNext { get; } = new DatabindingHelper.MViewType<NavigBottomParameter>(null);
        public DatabindingHelper.MViewType<NavigBottomParameter> BtnBack { get; } = new DatabindingHelper.MViewType<NavigBottomParameter>(null);
        public DatabindingHelper.MViewType<NavigBottomParameter> BtnLeft { get; } = new DatabindingHelper.MViewType<NavigBottomParameter>(null);
        public DatabindingHelper.MViewType<NavigBottomParameter> BtnDebug { get; } = new DatabindingHelper.MViewType<NavigBottomParameter>(null);

        public void SetBtnAbort(NavigBottomParameter para) { BtnAbort.Value = para; }
        public void SetBtnCommit(NavigBottomParameter para) { BtnCommit.Value = para; }
        public void SetBtnFinished(NavigBottomParameter para) { BtnFinished.Value = para; }
        public void SetBtnNext(NavigBottomParameter para) { BtnNext.Value = para; }

        public bool SetButtonNavigation(NavigBottomBtnID id, NavigBottomParameter para)
        {
            switch (id)
            {
                case NavigBottomBtnID.Next: BtnNext.Value = para; return true;
                case NavigBottomBtnID.NavigButtonBack: BtnBack.Value = para; return true;
                case NavigBottomBtnID.L_BTN: BtnLeft.Value = para; return true;
                case NavigBottomBtnID.NBBId_DBG: BtnDebug.Value = para; return true;
            }
            return false;
        }
    }

    public static class HelperDesignTime
    {
        public static bool IsInDesignTime
        {
            get { return DesignerProperties.GetIsInDesignMode(new DependencyObject()); }
        }
    }

    public static class HelperWindow
    {
        /// <summary>Sets the owner only where WPF allows it: another window that is already shown.</summary>
        public static void SetWndOwnerSafe(Window wnd, Window owner)
        {
            if (wnd != null && owner != null && owner != wnd && owner.IsLoaded)
            {
                wnd.Owner = owner;
            }
        }
    }
}

namespace MVShared.MView.DatabindingHelper
{
    public class MViewType<T> : INotifyPropertyChanged
    {
        private T _value;

        public MViewType(T value)
        {
            _value = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public T Value
        {
            get { return _value; }
            set
            {
                _value = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value"));
            }
        }
    }
}

namespace MVShared.MView
{
    public class CustomObservableCollection<T> : ObservableCollection<T>
    {
    }
}
