/*
 * A factory-reset popup that ignores background taps and the back button, so neither one dismisses
 * it.
 */
using Rg.Plugins.Popup.Pages;

namespace FenleBex.UI.Pages
{
    public partial class FactoryResetDialogPage : PopupPage
    {
        public FactoryResetDialogPage()
        {
            InitializeComponent();

            CloseWhenBackgroundIsClicked = false;
        }

        /// <summary>
        /// Returning true reports the press as handled.
        /// </summary>
        protected override bool OnBackButtonPressed() => true;
    }
}
