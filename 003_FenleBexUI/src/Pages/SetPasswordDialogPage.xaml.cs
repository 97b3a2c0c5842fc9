/*
 * A popup dialog page that stays open when its background is tapped or the hardware back button is
 * pressed.
 */
using Rg.Plugins.Popup.Pages;

namespace FenleBex.UI.Pages
{
    public partial class SetPasswordDialogPage : PopupPage
    {
        public SetPasswordDialogPage()
        {
            InitializeComponent();

            CloseWhenBackgroundIsClicked = false;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the popup is not dismissed.
            return true;
        }
    }
}
