/*
 * Page typed to the shell view model: its constructor only builds the layout from its XAML, which
 * is compiled at build time.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : MvxContentPage<Shell.ShellViewModel>
    {
        public AboutPage()
        {
            InitializeComponent();
        }
    }
}
