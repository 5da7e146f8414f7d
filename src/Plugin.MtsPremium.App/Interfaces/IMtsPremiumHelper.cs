/*
 * Contract for adding the premium discount to an order and streaming each attempt's outcome.
 */
using System;
using Plugin.MtsPremium.App.Models;

namespace Plugin.MtsPremium.App.Interfaces
{
    public interface IMtsPremiumHelper
    {
        IObservable<MtsPremiumNotification> Notifications { get; }
        void AddPreference(AddedDiscountInformation information);
    }
}
