/*
 * Checks a user against the server and, if the user is premium and the host offers the premium
 * discount type, adds that discount to the given order. Each AddPreference call pushes one
 * notification to subscribers before it returns: either success or the message of the first failed
 * check.
 */
using System;
using System.Linq;
using System.Reactive.Subjects;
using Clients.MtsPremium.Clients;
using Plugin.MtsPremium.App.Interfaces;
using Plugin.MtsPremium.App.Models;
using Resto.Front.Api;

namespace Plugin.MtsPremium.App.Services
{
    public class MtsPremiumHelper : IMtsPremiumHelper
    {
        private readonly Subject<MtsPremiumNotification> _notifications = new Subject<MtsPremiumNotification>();

        public IObservable<MtsPremiumNotification> Notifications => _notifications;

        /// <summary>
        /// Matches the name exactly; returns null when the host lacks the type.
        /// </summary>
        public static IDiscountType FindDiscountType(IOperationService operationService) =>
            operationService.GetDiscountTypes().FirstOrDefault(q => q.Name == "МТС Premium");

        public void AddPreference(AddedDiscountInformation information)
        {
            var response = new PremiumClient(PluginContext.Configuration.GetMtsConfig(), PluginContext.AppCache)
                .GetUserData(information.UserNumber);
            var discountType = FindDiscountType(information.OperationService);
            // Success is checked first, so Data is read only from a successful response. The first
            // failing check's message wins and skips AddDiscount.
            var error = !response.IsSuccessful ? $"Ошибка сервера: {response.ErrorMessage ?? response.StatusDescription}"
                : !response.Data.IsPremium ? "Нет в МТС Premium"
                : discountType == null ? "Нет скидки МТС Premium"
                : null;
            if (error == null)
                information.OperationService.AddDiscount(discountType, information.Order);
            _notifications.OnNext(new MtsPremiumNotification { IsSuccess = error == null, Message = error ?? "Скидка добавлена" });
        }
    }
}
