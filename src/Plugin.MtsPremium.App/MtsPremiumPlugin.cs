/*
 * Registers the plugin with the host. The constructor binds one MtsPremiumHelper and one
 * DiagnosticService as constants in the plugin's kernel, and it opens a modal popup for each
 * helper notification. It also adds settings and diagnostics buttons to the plugins menu and a
 * button to the order edit screen. Every subscription and button goes into one
 * CompositeDisposable, so Dispose removes them together.
 */
using System;
using System.Reactive.Disposables;
using Ninject;
using Plugin.MtsPremium.App.Interfaces;
using Plugin.MtsPremium.App.Services;
using Plugin.MtsPremium.App.Wpf.View;
using Plugin.MtsPremium.App.Wpf.ViewModel;
using Resto.Front.Api;

namespace Plugin.MtsPremium.App
{
    public class MtsPremiumPlugin : IFrontPlugin
    {
        private readonly CompositeDisposable _disposables;

        public MtsPremiumPlugin()
        {
            // These are the host's operations; the unqualified PluginContext below is the plugin's
            // own.
            var operations = Resto.Front.Api.PluginContext.Operations;
            var helper = new MtsPremiumHelper();
            // Code that resolves IMtsPremiumHelper from the kernel gets this instance, whose
            // notifications open the popup.
            PluginContext.Kernel.Bind<IMtsPremiumHelper>().ToConstant(helper);
            PluginContext.Kernel.Bind<IDiagnosticService>().ToConstant(new DiagnosticService());
            _disposables = new CompositeDisposable(
                helper.Notifications.Subscribe(q => new PopUpPrivilegeAvailableView { DataContext = new PopUpPrivilegeAvailableViewModel(q) }.ShowDialog()),
                operations.AddButtonToPluginsMenu("МТС Premium: настройки", viewManager =>
                {
                    var view = new ConfigurationView();
                    view.DataContext = new ConfigurationViewModel(viewManager, view);
                    view.ShowDialog();
                }),
                operations.AddButtonToPluginsMenu("МТС Premium: диагностика", viewManager =>
                    new DiagnosticView { DataContext = new DiagnosticViewModel() }.ShowDialog()),
                operations.AddButtonToOrderEditScreen("МТС Premium", (order, operationService, viewManager) =>
                    new ManualConfirmationPrivilegeView { DataContext = new ManualConfirmationPrivilegeViewModel(order, operationService) }.ShowDialog()));
        }

        public void Dispose() => _disposables.Dispose();
    }
}
