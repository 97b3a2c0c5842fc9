/*
 * Code-behind for a MvvmCross Forms page whose XAML layout is compiled at build time.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriverProductivityPage : MvxContentPage
    {
        public DriverProductivityPage()
        {
            // Builds the XAML-defined controls; named control fields stay null until this runs.
            InitializeComponent();
        }
    }
}
