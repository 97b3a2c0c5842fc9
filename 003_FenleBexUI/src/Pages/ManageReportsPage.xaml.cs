/*
 * Code-behind for an MvvmCross Forms page whose XAML is compiled at build time instead of parsed
 * at runtime.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManageReportsPage : MvxContentPage
    {
        public ManageReportsPage()
        {
            // Builds the controls declared in XAML, so it must run before any of them are used.
            InitializeComponent();
        }
    }
}
