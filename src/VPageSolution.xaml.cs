/*
 * Code-behind for the solution page. It binds the layout root to the VMPageSolution view model and
 * hands the clicks on the buttons inside the solution details, and the images there, to the view
 * model by their Tag; the images get their handler from the page's image style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MVShared.View.Helper;
using WizAccessErrorNS.PageSolution;
using WizAccessErrorNS.Shared.MView;

namespace WizAccessErrorNS
{
    public partial class VPageSolution : Page
    {
        private readonly VMPageSolution _vm;

        /// <summary>vmBase must be a VMPageSolution, as for the other pages.</summary>
        public VPageSolution(MVShared.MView.BaseClasses.VMPageBase vmBase)
        {
            _vm = vmBase as VMPageSolution;
            InitializeComponent();
            this.rootElement.DataContext = _vm;
            this.CommandBindings.Add(_vm.BindingCMDTest);
            WizAccessErrorVMStatic.ViewModelFactory.LanguageResourceManager.ChangeResourceDict(this.Resources.MergedDictionaries);
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(SolutionDetailsButton_Click));
        }

        private void SolutionDetailsButton_Click(object sender, RoutedEventArgs e)
        {
            FrameworkElement button = e.OriginalSource as FrameworkElement;
            if (button != null && button.Tag is string)
            {
                _vm.SolutionDetailsBtnClicked((string)button.Tag);
            }
        }

        private void SolutionDetailsElement_Loaded(object sender, RoutedEventArgs e)
        {
            Image image = e.OriginalSource as Image;
            if (image != null && image.Tag is string)
            {
                ImagesEnum? imageName = _vm.SolutionDetailsImageLoaded((string)image.Tag);
                image.Source = new ImageLoaderExt { Image = imageName.Value }.ProvideValue(null) as System.Windows.Media.ImageSource;
            }
        }
    }
}
