/*
 * Code-behind for an MvvmCross content page whose XAML is compiled at build time.
 */
using System.Runtime.CompilerServices;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TotalTripPage : MvxContentPage
    {
        public TotalTripPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
