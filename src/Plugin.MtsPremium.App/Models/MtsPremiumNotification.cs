/*
 * Outcome of one discount attempt: a success flag and a message to display.
 */
namespace Plugin.MtsPremium.App.Models
{
    public class MtsPremiumNotification
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
    }
}
