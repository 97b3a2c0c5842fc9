/*
 * Code-behind that builds the DefScrPage view, an MvvmCross content page, from its XAML compiled
 * at build time.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DefScrPage : MvxContentPage
    {
        public DefScrPage()
        {
            InitializeComponent();
        }
    }
}
