/*
 * MvvmCross Forms page whose XAML layout is compiled at build time.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : MvxContentPage
    {
        public SettingsPage()
        {
            // Builds the page's controls from its XAML markup.
            InitializeComponent();
        }
    }
}
