/*
 * MvvmCross page built from compiled XAML, which the presenter shows modally as its presentation
 * attribute requests.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxModalPresentation()]
    public partial class WebViewPage : MvxContentPage
    {
        public WebViewPage()
        {
            InitializeComponent();
        }
    }
}
