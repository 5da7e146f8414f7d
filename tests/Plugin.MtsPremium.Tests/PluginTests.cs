/*
 * Integration tests. The static constructor starts the local test server once on its own port and
 * gives the host context a CashDesk that offers the premium discount type. Each test first saves
 * the configuration it needs, because all tests share one JSON file. The class also serves as the
 * IScreen whose Router hosts the dialog.
 */
using System;
using System.Linq;
using Clients.MtsPremium.Models;
using DynamicData;
using Plugin.MtsPremium.App.Models;
using Plugin.MtsPremium.App.Services;
using Plugin.MtsPremium.App.Wpf.Model;
using Plugin.MtsPremium.App.Wpf.ViewModel;
using ReactiveUI;
using Resto.Front.Api;
using Xunit;

namespace Plugin.MtsPremium.App.Tests
{
    public class PluginTests : IScreen
    {
        private const string Server = "http://localhost:5081/";

        static PluginTests()
        {
            MtsPremiumServer.Server.Start(Server);
            Resto.Front.Api.PluginContext.Operations = new CashDesk(new DiscountType { Name = "МТС Premium" });
        }

        public RoutingState Router { get; } = new RoutingState();

        private static void Save(string token) => PluginContext.Configuration.Save(
            new MtsConfig { AuthorizationToken = token, LocationId = "1001", Server = Server });

        [Fact]
        public void SettingsCheckTheTokenAndSaveOnAccept()
        {
            Save("");
            var model = new ConfigurationModel();
            // A token the server rejects makes GetAddress return an empty address rather than
            // throw.
            Assert.Equal("", model.GetAddress("wrong", "1001"));
            var dialog = new ConfirmConfigurationDialogViewModel(this, model.GetAddress("demo-token", "1001"));
            Assert.Equal("Москва, Тверская ул., 7", dialog.Address);
            Router.Navigate.Execute(dialog).Subscribe();
            // Going back leaves IsSuccess false; accepting sets it true and leaves the navigation
            // stack empty.
            dialog.NavigateBackCommand.Execute(null);
            Assert.False(dialog.IsSuccess);
            Router.Navigate.Execute(dialog).Subscribe();
            dialog.NavigateAcceptCommand.Execute(null);
            Assert.True(dialog.IsSuccess);
            Assert.Empty(Router.NavigationStack);
            // The new location id is read back from file, which shows that SaveConfiguration
            // persisted it.
            model.SaveConfiguration("demo-token", "1002");
            Assert.Equal("1002", PluginContext.Configuration.GetMtsConfig().LocationId);
        }

        [Theory]
        [InlineData("791600000001", true)]
        [InlineData("791600000002", false)]
        public void PreferenceAddsTheDiscountToPremiumUsers(string number, bool added)
        {
            Save("demo-token");
            var helper = new MtsPremiumHelper();
            var order = new Order();
            MtsPremiumNotification notification = null;
            // Subject delivers OnNext synchronously, so notification is set by the time
            // AddPreference returns.
            helper.Notifications.Subscribe(q => notification = q);
            helper.AddPreference(new AddedDiscountInformation { Order = order, UserNumber = number, OperationService = Resto.Front.Api.PluginContext.Operations });
            Assert.Equal(added, notification.IsSuccess);
            Assert.Equal(added, order.Any());
        }

        [Theory]
        [InlineData("demo-token", false)]
        [InlineData("wrong", true)]
        public void DiagnosticsFlagAWrongToken(string token, bool serverError)
        {
            Save(token);
            var rows = new DiagnosticService().Connect().AsObservableCache().Items.OrderBy(q => q.Id);
            // Only the server row changes. The wrong token is still non-empty, the discount type
            // exists, and the cache key contains the token, so the demo token's cached success is
            // not reused.
            Assert.Equal(new[] { false, serverError, false }, rows.Select(q => q.IsError));
        }
    }
}
