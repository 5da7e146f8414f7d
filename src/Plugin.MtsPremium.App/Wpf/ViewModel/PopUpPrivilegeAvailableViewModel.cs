/*
 * Shows a notification pop-up whose background is #70B96C on success and #DD4D4A otherwise. The
 * notification's message is copied once at construction and is not updated afterwards.
 */
using System.Windows.Media;
using Plugin.MtsPremium.App.Models;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Plugin.MtsPremium.App.Wpf.ViewModel
{
    public class PopUpPrivilegeAvailableViewModel : ReactiveObject
    {
        [Reactive]
        public Brush Background { get; set; }
        
        [Reactive]
        public string Message { get; set; }
        
        public PopUpPrivilegeAvailableViewModel(MtsPremiumNotification notification)
        {
            Background = notification.IsSuccess
                ? (Brush)new BrushConverter().ConvertFromString("#70B96C")
                : (Brush)new BrushConverter().ConvertFromString("#DD4D4A");
            Message = notification.Message;
        }
    }
}
