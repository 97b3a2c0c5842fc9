/*
 * Code-behind for an MvvmCross Forms content page whose XAML is compiled at build time.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParameterDetailsPage : MvxContentPage
    {
        public ParameterDetailsPage()
        {
            // Builds the page from its XAML; named elements are unset until this runs.
            InitializeComponent();
        }
    }
}
