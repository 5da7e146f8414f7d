/*
 * Contract for reading location and user data from the premium server as RestSharp responses.
 */
using Clients.MtsPremium.Models;
using RestSharp;

namespace Clients.MtsPremium.Interfaces
{
    public interface IPremiumClient
    {
        IRestResponse<LocationData> GetLocationData(string locationId);
        IRestResponse<UserData> GetUserData(string userNumber);
    }
}
