/*
 * Result popup that closes on any mouse press inside the window.
 */
namespace Plugin.MtsPremium.App.Wpf.View
{
    public partial class PopUpPrivilegeAvailableView
    {
        public PopUpPrivilegeAvailableView()
        {
            InitializeComponent();
            MouseDown += delegate { Close(); };
        }
    }
}
