/*
 * Code-behind for an MvvmCross Forms page whose XAML is compiled at build time.
 */
using FenleBex.Core.Resources;
using FenleBex.Core.ViewModels.Report;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReportingPage : MvxContentPage
	{
		public ReportingPage()
		{
			// Builds the controls declared in the page's XAML.
			InitializeComponent();
		}
	}
}
