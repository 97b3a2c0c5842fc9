/*
 * Shows the home screen and turns two view-model interactions into popup dialogs. When the view
 * model is set, one-way bindings hand its interaction objects to two properties, whose setters
 * move this page's handler from the old object to the new one. A regen request opens a popup and
 * returns at once. A password or reset request opens a dialog, waits for it to close, removes it
 * and reports back through the request's callback. When the page appears, it colours the app's
 * navigation bar.
 */
using System;
using MvvmCross.ViewModels;
using MvvmCross.Binding.BindingContext;
using FenleBex.Core.ViewModels.Home;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using FenleBex.UI.Components;
using MvvmCross.Base;
using Rg.Plugins.Popup.Extensions;
using System.Threading.Tasks;
using Application = Xamarin.Forms.Application;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true, NoHistory = true)]
    public partial class HomePage : MvxContentPage<HomeViewModel>
    {
        public HomePage()
        {
            InitializeComponent();
        }


        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Disposing the set at the end of this using block applies both bindings.
            using (var set = this.CreateBindingSet<HomePage, HomeViewModel>())
            {
                set.Bind(this).For(v => v.Interaction).To(vm => vm.Interaction).OneWay();
                set.Bind(this).For(v => v.RegenInteraction).To(vm => vm.RegenInteraction).OneWay();
            }
        }

        private IMvxInteraction<HomeViewModel.RegenRequest> _regeninteraction;

        public IMvxInteraction<HomeViewModel.RegenRequest> RegenInteraction
        {
            get
            {
                return _regeninteraction;
            }
            set
            {
                // Detaching from the previous interaction first means requests from a replaced
                // view model no longer open popups on this page.
                if (_regeninteraction != null)
                {
                    _regeninteraction.Requested -= OnInteractionRequested;
                }
                _regeninteraction = value;
                _regeninteraction.Requested += OnInteractionRequested;
            }
        }

        private async void OnInteractionRequested(object sender, MvxValueEventArgs<HomeViewModel.RegenRequest> eventArgs)
        {
            var request = eventArgs.Value;

            Rg.Plugins.Popup.Pages.PopupPage page = new ReadyToRegenPage(request.Request);
            // The push is awaited only until the popup is shown; nothing waits for it to close or
            // reports back to the view model.
            await Navigation.PushPopupAsync(page);
        }

        private IMvxInteraction<HomeViewModel.PopupRequest> _interaction;

        public IMvxInteraction<HomeViewModel.PopupRequest> Interaction
        {
            get
            {
                return _interaction;
            }
            set
            {
                if (_interaction != null)
                {
                    _interaction.Requested -= OnInteractionRequestedAsync;
                }
                _interaction = value;
                _interaction.Requested += OnInteractionRequestedAsync;
            }
        }

        private async void OnInteractionRequestedAsync(object sender, MvxValueEventArgs<HomeViewModel.PopupRequest> eventArgs)
        {
            var request = eventArgs.Value;

            // The set-password dialog is the starting choice, and the SetPassword case keeps it;
            // an unlisted type returns before any popup opens, so its callback is never called.
            Rg.Plugins.Popup.Pages.PopupPage page = new SetPasswordDialogPage();

            switch (request.Type)
            {
                case HomeViewModel.PopupRequest.RequestType.UsePassword:
                    page = new UsePasswordDialogPage();
                    break;
                case HomeViewModel.PopupRequest.RequestType.SetPassword:
                    break;
                case HomeViewModel.PopupRequest.RequestType.FactoryReset:
                    page = new FactoryResetDialogPage();
                    break;
                default:
                    return;
            }

            // The dialog's binding context is treated as its view model; a fresh completion source
            // is set before the push so that closing the dialog ends the wait below.
            var dialogViewModel = page.BindingContext as IMvxViewModelResult<bool>;
            dialogViewModel.CloseCompletionSource = new TaskCompletionSource<object>();
            await Navigation.PushPopupAsync(page);
            await dialogViewModel.CloseCompletionSource.Task;
            await Navigation.PopPopupAsync();

            // The callback receives true however the dialog was closed.
            request.Callback(true);
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Only a NavigationPage main page is styled, and the cast expects the PrimaryColor
            // resource to hold a Color.
            if (Application.Current.MainPage is NavigationPage navBar)
            {
                navBar.BarTextColor = Color.White;
                navBar.BarBackgroundColor = (Color)Application.Current.Resources["PrimaryColor"];
            }
        }
    }
}
