/*
 * Builds three diagnostic rows on each Connect call. The rows report whether the token and
 * location id are both set, whether the server answers for the configured location, and whether
 * the host offers the premium discount type. The config is re-read from file on each call, and the
 * location lookup goes through the shared cache.
 */
using System;
using Clients.MtsPremium.Clients;
using DynamicData;
using Plugin.MtsPremium.App.Interfaces;
using Plugin.MtsPremium.App.Wpf.Model;

namespace Plugin.MtsPremium.App.Services
{
    public class DiagnosticService : IDiagnosticService
    {
        public IObservable<IChangeSet<DiagnosticDto, int>> Connect()
        {
            var config = PluginContext.Configuration.GetMtsConfig();
            var location = new PremiumClient(config, PluginContext.AppCache).GetLocationData(config.LocationId);
            var isSet = !string.IsNullOrEmpty(config.AuthorizationToken) && !string.IsNullOrEmpty(config.LocationId);
            var hasDiscount = MtsPremiumHelper.FindDiscountType(Resto.Front.Api.PluginContext.Operations) != null;
            var diagnostics = new SourceCache<DiagnosticDto, int>(q => q.Id);
            // The server row's description falls back from the address to ErrorMessage, then to
            // the HTTP status text.
            diagnostics.AddOrUpdate(new[]
            {
                new DiagnosticDto { Id = 1, Name = "Настройки", Description = "Токен и Id локации", IsError = !isSet },
                new DiagnosticDto
                {
                    Id = 2, Name = "Сервер МТС Premium", IsError = !location.IsSuccessful,
                    Description = location.Data?.Address ?? location.ErrorMessage ?? location.StatusDescription
                },
                new DiagnosticDto { Id = 3, Name = "Скидка «МТС Premium»", Description = "В iikoFront", IsError = !hasDiscount }
            });
            // Nothing updates this cache later, so subscribers get only the initial set of three
            // rows.
            return diagnostics.Connect();
        }
    }
}
