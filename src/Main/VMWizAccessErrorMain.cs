/*
 * Main view model for the wizard; it adds nothing to VMMainBase.
 */
using MVShared.MView.BaseClasses;
using System.Windows.Controls;


namespace WizAccessErrorNS.Main
{
    public class VMWizAccessErrorMain : VMMainBase
    {
        public VMWizAccessErrorMain()
        {

        }
    }
}
