/*
 * Code-behind for an MvvmCross Forms content page whose layout is defined in compiled XAML.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SupportPage : MvxContentPage
    {
        public SupportPage()
        {
            // Builds the controls declared in the XAML, so it must run before they are used.
            InitializeComponent();
        }
    }
}
