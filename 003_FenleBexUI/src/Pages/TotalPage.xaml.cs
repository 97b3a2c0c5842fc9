/*
 * Code-behind for an MvvmCross content page whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FenleBex.Core.ViewModels.Main;
using MvvmCross.Forms.Views;

namespace FenleBex.UI.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TotalPage : MvxContentPage
    {
        public TotalPage()
        {
            // Builds the controls declared in the XAML; they are unavailable before this call.
            InitializeComponent();
		}
    }
}
