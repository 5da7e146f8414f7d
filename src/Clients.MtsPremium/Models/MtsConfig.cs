/*
 * Connection settings: server base URL, bearer token and default location id.
 */
namespace Clients.MtsPremium.Models
{
    public class MtsConfig
    {
        public string AuthorizationToken { get; set; }
        public string LocationId { get; set; }
        public string Server { get; set; }
    }
}
