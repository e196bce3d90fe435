/*
 * Stand-in for the maker's DlgMisc dialogs (not served by any registry): a modal progress dialog
 * that runs the given work on a background worker until it ends or the user cancels (the worker is
 * then asked to cancel), and a plain message box in place of the router wiring selector.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DlgMisc
{
    public class DlgProgressSettings
    {
        public int StartIncValue { get; set; }
        public int EndIncValue { get; set; }
    }

    public class DlgTProgress : Window
    {
        private readonly TextBlock _text = new TextBlock { Margin = new Thickness(10) };
        private readonly ProgressBar _progress = new ProgressBar { Height = 16, Margin = new Thickness(10) };
        private readonly Button _cancel = new Button { Content = "Abbrechen", Margin = new Thickness(10), HorizontalAlignment = HorizontalAlignment.Right };
        private bool _done;

        public DlgTProgress()
        {
            Width = 400;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _cancel.Click += (s, e) => Close();
            Content = new StackPanel { Children = { _text, _progress, _cancel } };
            Closing += (s, e) => Cancelled = !_done;
        }

        public string DialogText
        {
            get { return _text.Text; }
            set { _text.Text = value; }
        }

        public bool CancelAllowed { get; set; }
        public bool Cancelled { get; private set; }

        /// <summary>Runs work with the settings as its argument and shows the dialog until it ends.</summary>
        public void RunWorkerThread(DlgProgressSettings settings, DoWorkEventHandler work)
        {
            _cancel.Visibility = CancelAllowed ? Visibility.Visible : Visibility.Collapsed;
            _progress.Minimum = settings.StartIncValue;
            _progress.Maximum = settings.EndIncValue;
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            Closing += (s, e) => { if (!_done) worker.CancelAsync(); };
            worker.DoWork += work;
            worker.ProgressChanged += (s, e) =>
            {
                _progress.Value = e.ProgressPercentage;
                if (e.UserState is string) _text.Text = (string)e.UserState;
            };
            worker.RunWorkerCompleted += (s, e) =>
            {
                _done = true;
                if (IsVisible) Close();
            };
            worker.RunWorkerAsync(settings);
            if (!_done)
            {
                ShowDialog();
            }
            Cancelled = !_done;
        }
    }

    public enum DlgRouterWiringSelectorResult
    {
        IPInfoGather,
        ErrorAssitant,
        WiringChecked
    }

    public static class DlgRouterWiringSelector
    {
        public static DlgRouterWiringSelectorResult Show(Window owner, bool wlan)
        {
            string text = wlan
                ? "Ist der Router eingeschaltet und das WLAN am Router aktiviert?"
                : "Ist der Computer per Kabel mit dem Router verbunden und der Router eingeschaltet?";
            MessageBoxResult result = owner != null
                ? MessageBox.Show(owner, text, "Router", MessageBoxButton.YesNoCancel)
                : MessageBox.Show(text, "Router", MessageBoxButton.YesNoCancel);
            if (result == MessageBoxResult.Yes) return DlgRouterWiringSelectorResult.WiringChecked;
            if (result == MessageBoxResult.No) return DlgRouterWiringSelectorResult.ErrorAssitant;
            return DlgRouterWiringSelectorResult.IPInfoGather;
        }
    }
}
