using Plugin.MtsPremium.App.Models;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Plugin.MtsPremium.App.Wpf.ViewModel
{
    public class PopUpPrivilegeAvailableViewModel : ReactiveObject
    {
        [Reactive]
        public System.Windows.Media.Brush Background { get; set; }
        
        [Reactive]
        public string Message { get; set; }
        
        public PopUpPrivilegeAvailableViewModel(MtsPremiumNotification notification)
        {
            Background = notification.IsSuccess
                ? (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFromString("#70B96C")
                : (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFromString("#DD4D4A");
            Message = notification.Message;
        }
    }
}
