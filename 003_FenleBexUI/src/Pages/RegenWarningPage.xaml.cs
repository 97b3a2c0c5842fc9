/*
 * Shows a warning popup before a regen, passing the request string to the continue button's
 * command and showing an extra message when the request is "Isuzu".
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Animations;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegenWarningPage : PopupPage
    {
        private string _regenRequest = "";

        public RegenWarningPage(string regenRequest)
        {
            InitializeComponent();
            // Background taps are ignored, so the popup stays open until a handler closes it.
            CloseWhenBackgroundIsClicked = false;
            _regenRequest = regenRequest;
            ContinueRegenButton.CommandParameter = _regenRequest;

            if (_regenRequest == "Isuzu")
            {
                IsuzuSpecificMessage.IsVisible = true;
            }
        }

        void Close_Popup(object sender, EventArgs e)
        {
            // Closes every open popup, not only this one, without awaiting the task.
            Navigation.PopAllPopupAsync(true);
        }
    }
}
