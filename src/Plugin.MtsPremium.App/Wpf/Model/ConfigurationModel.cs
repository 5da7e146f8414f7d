/*
 * Loads the stored MTS settings on construction and looks up a location's address through the
 * premium client. It also saves edited settings back through PluginContext.Configuration. Server
 * never comes from the caller: both the lookup and the save reuse the model's own Server property.
 */
using Clients.MtsPremium.Models;
using Newtonsoft.Json;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Plugin.MtsPremium.App.Wpf.Model
{
    public class ConfigurationModel : ReactiveObject
    {
        [Reactive]
        public string Token { get; set; }
        
        [Reactive]
        public string LocationId { get; set; }
        
        [Reactive]
        public string Server { get; set; }

        public ConfigurationModel()
        {
            var config = PluginContext.Configuration.GetMtsConfig();
            Token = config.AuthorizationToken;
            LocationId = config.LocationId;
            Server = config.Server;
        }

        public string GetAddress(string token, string locationId)
        {
            // A throwaway client is built from the token and location id passed in rather than the
            // saved ones. This lets unsaved values be checked before they are stored.
            var res = new Clients.MtsPremium.Clients.PremiumClient(new MtsConfig
                {
                    AuthorizationToken = token,
                    LocationId = locationId,
                    Server = Server
                },
                PluginContext.AppCache).GetLocationData(locationId);
            // A failed lookup yields an empty string rather than null, so the confirmation dialog
            // still opens with a blank address.
            return !res.IsSuccessful ? string.Empty : res.Data.Address;
        }

        public void SaveConfiguration(string token, string locationId)
        {
            PluginContext.Configuration.Save(new MtsConfig
            {
                AuthorizationToken = token,
                LocationId = locationId,
                Server = Server
            });
        }
    }
}
