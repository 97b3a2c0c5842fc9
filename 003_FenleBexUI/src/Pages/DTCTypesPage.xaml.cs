
/*
 * Code-behind for an MvvmCross content page with compiled XAML, whose constructor loads the layout
 * from the markup.
 */
using MvvmCross.Forms.Views;
using MvvmCross.Navigation;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DTCTypesPage : MvxContentPage
    {
        public DTCTypesPage()
        {
            // Builds the elements declared in XAML; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
