/*
 * Code-behind for an MvvmCross Forms content page whose XAML layout is compiled at build time.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FaultDetailsPage : MvxContentPage
    {
        public FaultDetailsPage()
        {
            // Builds the controls declared in the paired XAML; without it the page shows nothing.
            InitializeComponent();
        }
    }
}
