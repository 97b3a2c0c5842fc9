/*
 * Code-behind for an MvvmCross Forms page whose constructor only loads its XAML-defined controls.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
	public partial class ScanProgressPage : MvxContentPage
	{
		public ScanProgressPage()
		{
			InitializeComponent();
		}
	}
}
