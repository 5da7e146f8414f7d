/*
 * User data from the server; IsPremium decides whether the discount applies.
 */
namespace Clients.MtsPremium.Models
{
    public class UserData
    {
        public bool IsPremium { get; set; }
    }
}
