/*
 * Host user control for the wizard; its constructor only loads the XAML layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using WizAccessErrorNS.Shared.MView;
using System.Windows.Threading;

namespace WizAccessErrorNS
{
    /// <summary>
    /// Interaktionslogik für VHWVWizAccessError.xaml
    /// </summary>
    public partial class VHWVWizAccessError : UserControl
    {
        public VHWVWizAccessError()
        {
            InitializeComponent();
        }

    }
}
