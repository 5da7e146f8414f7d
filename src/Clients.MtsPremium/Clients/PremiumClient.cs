/*
 * Wraps a RestSharp client that sends the configured token as a bearer header. Location lookups
 * check the shared cache first, and user lookups always call the server.
 */
using Clients.MtsPremium.Interfaces;
using Clients.MtsPremium.Models;
using LazyCache;
using RestSharp;
using RestSharp.Authenticators;

namespace Clients.MtsPremium.Clients
{
    public class PremiumClient : IPremiumClient
    {
        private readonly MtsConfig _config;
        private readonly IAppCache _appCache;
        private readonly RestClient _client;

        public PremiumClient(MtsConfig config, IAppCache appCache)
        {
            _config = config;
            _appCache = appCache;
            _client = new RestClient(config.Server) { Authenticator = new JwtAuthenticator(config.AuthorizationToken) };
        }

        public IRestResponse<LocationData> GetLocationData(string locationId)
        {
            // The key joins server, token and id: server S, token T and location 1001 give "S T
            // 1001". Changing the server or the token therefore misses any earlier entry.
            var key = $"{_config.Server} {_config.AuthorizationToken} {locationId}";
            var response = _appCache.Get<IRestResponse<LocationData>>(key)
                ?? _client.Execute<LocationData>(new RestRequest($"locations/{locationId}"));
            // Only successful responses are stored, so a failed lookup is retried on the next
            // call.
            if (response.IsSuccessful)
                _appCache.Add(key, response);
            return response;
        }

        public IRestResponse<UserData> GetUserData(string userNumber) =>
            _client.Execute<UserData>(new RestRequest($"locations/{_config.LocationId}/users/{userNumber}"));
    }
}
