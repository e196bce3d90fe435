/*
 * Debug window that fills two combo boxes, one for LAN and one for WLAN, with every ErrorCode
 * value. Callers set or read the choices through the two properties and, after the window closes,
 * check UseSelectedErrorCodes, which only Apply sets to true.
 */
namespace WizAccessErrorNS.Shared.View.Controls
{
    using System.Windows;
    using WizAccessErrorNS.Shared.View.Helper;

    public partial class DebugWizAccErrorCodeSelector : Window
    {
        public ErrorCode SelectedLANErrorCode
        {
            get
            {
                // Unboxes SelectedValue directly, so reading this with nothing selected throws.
                return (ErrorCode)this.comboLAN.SelectedValue;
            }
            set
            {
                this.comboLAN.SelectedValue = value;
            }
        }

        public ErrorCode SelectedWLANErrorCode
        {
            get
            {
                return (ErrorCode)this.comboWLAN.SelectedValue;
            }
            set
            {
                this.comboWLAN.SelectedValue = value;
            }


        }
        public bool UseSelectedErrorCodes { get; private set; }

        public DebugWizAccErrorCodeSelector()
        {
            InitializeComponent();
            foreach (var item in System.Enum.GetValues(typeof(ErrorCode)))
            {
                this.comboLAN.Items.Add((ErrorCode)item);
                this.comboWLAN.Items.Add((ErrorCode)item);
            }
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ButtonApply_Click(object sender, RoutedEventArgs e)
        {
            this.UseSelectedErrorCodes = true;
            this.Close();
        }


    }
}
