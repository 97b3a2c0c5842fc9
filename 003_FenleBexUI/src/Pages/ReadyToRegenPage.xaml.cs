/*
 * Shows a popup that keeps the given regen request and, from its buttons, either opens a
 * RegenWarningPage with that request or closes itself.
 */
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReadyToRegenPage : PopupPage
    {
        private string _regenRequest = "";

        public ReadyToRegenPage(string regenRequest)
        {
            InitializeComponent();
            // A tap outside the popup does not dismiss it, so Close_Popup is the way to close it.
            CloseWhenBackgroundIsClicked = false;
            _regenRequest = regenRequest;
        }

        private void Regen_Warning(object sender, EventArgs e)
        {
            // The warning popup is pushed on top without popping this one, so this page stays
            // underneath it.
            Navigation.PushPopupAsync(new RegenWarningPage(_regenRequest), true);
        }

        private void Close_Popup(object sender, EventArgs e)
        {
            Navigation.PopPopupAsync(true);
        }
    }
}
