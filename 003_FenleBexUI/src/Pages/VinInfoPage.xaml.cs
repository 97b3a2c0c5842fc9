/*
 * Code-behind for an MvvmCross Forms page whose layout is defined in compiled XAML.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VinInfoPage : MvxContentPage
    {
        public VinInfoPage()
        {
            // Builds the XAML-declared controls before the page is used.
            InitializeComponent();
        }
    }
}
