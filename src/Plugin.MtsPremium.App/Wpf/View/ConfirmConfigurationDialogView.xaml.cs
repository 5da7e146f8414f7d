/*
 * Confirmation dialog view that ReactiveUI routing can host. Setting the untyped
 * IViewFor.ViewModel also sets DataContext, so XAML bindings follow the view model the router
 * assigns.
 */
using Plugin.MtsPremium.App.Wpf.ViewModel;
using ReactiveUI;

namespace Plugin.MtsPremium.App.Wpf.View
{
    public partial class ConfirmConfigurationDialogView : IViewFor<ConfirmConfigurationDialogViewModel>
    {
        public ConfirmConfigurationDialogView()
        {
            InitializeComponent();
        }

        public ConfirmConfigurationDialogViewModel ViewModel { get; set; }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            set => DataContext = ViewModel = (ConfirmConfigurationDialogViewModel)value;
        }
    }
}
