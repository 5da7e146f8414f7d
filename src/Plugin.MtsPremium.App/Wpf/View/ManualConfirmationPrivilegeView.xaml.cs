/*
 * Order-screen discount window code-behind that just loads its XAML.
 */
namespace Plugin.MtsPremium.App.Wpf.View
{
    public partial class ManualConfirmationPrivilegeView
    {
        public ManualConfirmationPrivilegeView()
        {
            InitializeComponent();
        }
    }
}
