/*
 * Holds a user number as a reactive property raising change notifications.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Plugin.MtsPremium.App.Wpf.Model
{
    public class ManualConfirmationPrivilegeModel : ReactiveObject
    {
        [Reactive]
        public string UserNumber { get; set; }
    }
}
