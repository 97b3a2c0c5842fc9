/*
 * MvvmCross Forms page whose XAML layout is compiled at build time.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FaultsPage : MvxContentPage
    {
        public FaultsPage()
        {
            // Builds the XAML-defined view before any named element is used.
            InitializeComponent();
        }
    }
}
