/*
 * Backs a keypad dialog where a 12-character user number is entered by hand and an MTS Premium
 * preference is applied to the current order. Four commands edit or submit UserNumber, and each
 * one's availability derives from the number's current length, so the keypad enforces the length
 * rules itself. Confirming hands the order, the number and the operation service to
 * IMtsPremiumHelper. It then closes the window passed in as the command parameter.
 */
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;
using Ninject;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Resto.Front.Api;
using Resto.Front.Api.Data.Orders;
using Plugin.MtsPremium.App.Interfaces;
using Plugin.MtsPremium.App.Models;

namespace Plugin.MtsPremium.App.Wpf.ViewModel
{
    public class ManualConfirmationPrivilegeViewModel : ReactiveObject
    {
        private readonly IOrder _order;
        private readonly ReactiveCommand<Window, Unit> _confirmPrivilege;
        private readonly ReactiveCommand<string, Unit> _addCharToUserNumber;
        private readonly ReactiveCommand<Unit, Unit> _removeLastCharToUserNumber;
        private readonly ReactiveCommand<Unit, Unit> _clearUserNumber;
        private readonly IMtsPremiumHelper _mtsPremiumHelper;
        private readonly IOperationService _operationService;
        
        [Reactive]
        public string UserNumber { get; set; }
        
        public System.Windows.Input.ICommand ConfirmPrivilegeCommand => _confirmPrivilege;
        
        public System.Windows.Input.ICommand AddCharToUserNumberCommand => _addCharToUserNumber;
        
        public System.Windows.Input.ICommand RemoveLastCharToUserNumberCommand => _removeLastCharToUserNumber;
        
        public System.Windows.Input.ICommand ClearUserNumberCommand => _clearUserNumber;

        public ManualConfirmationPrivilegeViewModel(IOrder order, IOperationService operationService)
        {
            // Must be non-null before the WhenAnyValue streams below read s.Length.
            UserNumber = string.Empty;
            _mtsPremiumHelper = PluginContext.Kernel.Get<IMtsPremiumHelper>();
            _order = order;
            _operationService = operationService;

            // Length guards work like this: with 11 characters, adding is enabled and confirming
            // is not. After one more digit the length is 12, so adding is disabled and confirming
            // becomes enabled. Removing and clearing need at least one character.
            _confirmPrivilege = ReactiveCommand.Create<Window>(
                ConfirmCommand,
                this.WhenAnyValue(vm => vm.UserNumber)
                    .Select(s => s.Length == 12));
            
            _addCharToUserNumber = ReactiveCommand.Create<string>(
                AddCharCommand,
                this.WhenAnyValue(vm => vm.UserNumber)
                    .Select(s => s.Length < 12));
            
            _removeLastCharToUserNumber = ReactiveCommand.Create(
                RemoveCharCommand,
                this.WhenAnyValue(vm => vm.UserNumber)
                    .Select(s => s.Length > 0));
            
            _clearUserNumber = ReactiveCommand.Create(
                ClearCommand,
                this.WhenAnyValue(vm => vm.UserNumber)
                    .Select(s => s.Length > 0));
        }

        private void ClearCommand()
        {
            UserNumber = string.Empty;
        }

        private void RemoveCharCommand()
        {
            // Relies on the command's Length > 0 guard; for "123" this yields "12".
            UserNumber = UserNumber.Substring(0, UserNumber.Length - 1);
        }

        private void AddCharCommand(string @char)
        {
            UserNumber += @char;
        }

        private void ConfirmCommand(Window window)
        {
            // The window is minimized while AddPreference runs and is closed once that call
            // returns.
            window.WindowState = WindowState.Minimized;
            _mtsPremiumHelper.AddPreference(new AddedDiscountInformation
            {
                Order = _order,
                UserNumber = UserNumber,
                OperationService = _operationService
            });
            window.Close();
        }
    }
}
