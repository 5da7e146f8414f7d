/*
 * Settings window code-behind; InputText forwards the event sender to the ConfigurationViewModel
 * that must be its DataContext.
 */
using System;
using Plugin.MtsPremium.App.Wpf.ViewModel;

namespace Plugin.MtsPremium.App.Wpf.View
{
    public partial class ConfigurationView
    {
        public ConfigurationView()
        {
            InitializeComponent();
        }

        private void InputText(object sender, EventArgs e) => ((ConfigurationViewModel)DataContext).InputText(sender);
    }
}
