/*
 * Drives the configuration window, where the user edits a token and location id and confirms them
 * through a routed dialog. Settings are saved only when that dialog reports success. This view
 * model acts as the ReactiveUI screen and pushes a ConfirmConfigurationDialogViewModel onto its
 * Router. The dialog pops itself, and this class observes that removal to decide whether to save
 * and close the window. Token and LocationId are editable copies of the model's values and are
 * stored only through SaveConfiguration.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows;
using System.Windows.Controls;
using Plugin.MtsPremium.App.Wpf.Model;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Resto.Front.Api.UI;
using Splat;

namespace Plugin.MtsPremium.App.Wpf.ViewModel
{
    public class ConfigurationViewModel : ReactiveObject, IScreen, IDisposable
    {
        private readonly CompositeDisposable _compositeDisposable;
        private readonly IViewManager _viewManager;
        private readonly Window _thisWindow;
        private readonly ReactiveCommand<System.Reactive.Unit, IRoutableViewModel> _confirmConfigCommand;
        private bool _disposedValue;
        
        [Reactive]
        public ConfigurationModel Model { get; set; }
        
        [Reactive]
        public string Token { get; set; }
        
        [Reactive]
        public string LocationId { get; set; }

        public System.Windows.Input.ICommand ConfirmConfigCommand => _confirmConfigCommand;

        public ConfigurationViewModel(IViewManager viewManager, Window window)
        {
            _compositeDisposable = new CompositeDisposable();
            Model = new ConfigurationModel();
            _viewManager = viewManager;
            _thisWindow = window;
            
            Router = new RoutingState();
            // Registering itself as the IScreen and mapping the dialog view model to its view lets
            // routed views resolve both through Splat.
            Locator.CurrentMutable.RegisterConstant(this, typeof(IScreen));

            Locator.CurrentMutable.Register(
                () => new View.ConfirmConfigurationDialogView(),
                typeof(IViewFor<ConfirmConfigurationDialogViewModel>));

            // Only change sets whose first change is a removal pass this filter, which is what
            // happens when the dialog navigates back off the stack. Pushing the dialog produces an
            // add and is ignored.
            Router.NavigationChanged
                .Where(q => q.Select(s => s.Reason).First() == DynamicData.ListChangeReason.Remove)
                .Subscribe(NavigateResult);

            // Copies the model's stored values into the editable properties whenever a non-null
            // model is assigned.
            this.WhenAnyValue(x => x.Model)
                .Where(q => q != null)
                .Subscribe(model =>
                {
                    Token = model.Token;
                    LocationId = model.LocationId;
                })
                .DisposeWith(_compositeDisposable);

            // Enabled only while both Token and LocationId are non-empty; a null or "" value in
            // either disables confirmation.
            _confirmConfigCommand = ReactiveCommand
                .CreateFromObservable(NavigateToConfirm, this.WhenAnyValue(x => x.Token, x => x.LocationId,
                    (token, locationId) => !string.IsNullOrEmpty(token) && !string.IsNullOrEmpty(locationId)))
                .DisposeWith(_compositeDisposable);
        }

        private void NavigateResult(DynamicData.IChangeSet<IRoutableViewModel> obj)
        {
            // The first change's item is the view model just popped. Any other view model, or a
            // dialog closed with IsSuccess false, leaves settings unsaved and the window open.
            var newRoutingViewModel = obj?.Select(s => s.Item.Current).First() as ConfirmConfigurationDialogViewModel;

            if (newRoutingViewModel != null && newRoutingViewModel.IsSuccess)
            {
                Model.SaveConfiguration(Token, LocationId);
                _thisWindow.Close();
            }
        }

        private IObservable<IRoutableViewModel> NavigateToConfirm()
        {
            // The address lookup runs synchronously when the command executes, before the dialog
            // is pushed. The dialog therefore shows the address for the values typed at that
            // moment.
            var address = Model.GetAddress(Token, LocationId);
            return Router.Navigate.Execute(new ConfirmConfigurationDialogViewModel(this, address));
        }

        public void InputText(object sender)
        {
            if (sender is TextBox textBox)
            {
                // The window is minimized for the duration of the keyboard prompt and restored to
                // Normal afterwards.
                _thisWindow.WindowState = WindowState.Minimized;

                // The sender is matched by a case-insensitive substring of its Name. The two
                // checks are independent, so a name containing both markers prompts for both
                // values in turn. A null keyboard result keeps the previous value.
                if (textBox.Name.ToLower().Contains("LocationIdValue".ToLower()))
                {
                    LocationId = _viewManager.ShowKeyboard("Укажите Id локации", LocationId) ?? LocationId;
                }
                if (textBox.Name.ToLower().Contains("TokenValue".ToLower()))
                {
                    Token = _viewManager.ShowKeyboard("Укажите токен для авторизации", Token) ?? Token;
                }
                
                _thisWindow.WindowState = WindowState.Normal;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops.
            if (!_disposedValue)
            {
                _compositeDisposable?.Dispose();

                _disposedValue = true;
            }
        }
        
        ~ConfigurationViewModel()
        {
            Dispose(disposing: false);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public RoutingState Router { get; }
    }
}
