/*
 * Code-behind for an MvvmCross Forms content page whose layout comes entirely from its XAML.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    public partial class MvdaInfoPage : MvxContentPage
    {
        public MvdaInfoPage()
        {
            InitializeComponent();
        }
    }
}
