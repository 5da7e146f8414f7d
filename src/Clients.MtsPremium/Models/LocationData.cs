/*
 * Location data read from the server; only the address is used.
 */
namespace Clients.MtsPremium.Models
{
    public class LocationData
    {
        public string Address { get; set; }
    }
}
