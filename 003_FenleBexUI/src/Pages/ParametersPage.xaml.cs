/*
 * Code-behind for an MvvmCross content page whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParametersPage : MvvmCross.Forms.Views.MvxContentPage
    {
        public ParametersPage()
        {
            // Creates the XAML-declared controls, so it must run before any code touches them.
            InitializeComponent();
        }
    }
}
