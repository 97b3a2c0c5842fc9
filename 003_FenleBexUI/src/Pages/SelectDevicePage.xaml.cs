/*
 * Code-behind for an MvvmCross Forms page shown modally, with its XAML compiled at build time.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [MvxModalPresentation]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectDevicePage : MvxContentPage
    {
        public SelectDevicePage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
