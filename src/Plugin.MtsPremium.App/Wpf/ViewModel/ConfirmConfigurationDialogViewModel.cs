/*
 * Confirmation step shown on the configuration screen's router: it displays the looked-up address
 * and offers accept and back commands. Both commands pop the dialog off the host's navigation
 * stack. They differ only in the IsSuccess value they leave behind, which the host reads once it
 * observes the removal.
 */
using System.Windows.Input;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;

namespace Plugin.MtsPremium.App.Wpf.ViewModel
{
    public class ConfirmConfigurationDialogViewModel : ReactiveObject, IRoutableViewModel, IEnableLogger
    {
        private readonly ReactiveCommand<System.Reactive.Unit, IRoutableViewModel> _navigateBack;
        private readonly ReactiveCommand<System.Reactive.Unit, IRoutableViewModel> _navigateAccept;
        
        [Reactive]
        public string Address { get; set; }
        
        [Reactive]
        public bool IsSuccess { get; set; }

        public string UrlPathSegment => "Confirm";
        public IScreen HostScreen { get; }
        
        public ICommand NavigateBackCommand => _navigateBack;
        public ICommand NavigateAcceptCommand => _navigateAccept;

        public ConfirmConfigurationDialogViewModel(IScreen hostScreen, string address)
        {
            HostScreen = hostScreen;
            Address = address;
            _navigateBack = ReactiveCommand.CreateFromObservable<IRoutableViewModel>(NavigateBack);
            _navigateAccept = ReactiveCommand.CreateFromObservable<IRoutableViewModel>(NavigateAccept);
        }

        private System.IObservable<IRoutableViewModel> NavigateAccept()
        {
            // IsSuccess must be set before NavigateBack executes, because the host reads it while
            // handling the removal that this navigation triggers.
            IsSuccess = true;
            return HostScreen.Router.NavigateBack.Execute();
        }

        private System.IObservable<IRoutableViewModel> NavigateBack()
        {
            // Explicitly false, so a back navigation never leaves the dialog reporting success.
            IsSuccess = false;
            return HostScreen.Router.NavigateBack.Execute();
        }
    }
}
