/*
 * Code-behind for an MvvmCross Forms page whose layout comes from its XAML; NoHistory asks the
 * presenter not to keep earlier pages for back navigation.
 */
using System.ComponentModel;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
    [DesignTimeVisible(false)]
    [MvxContentPagePresentation(NoHistory = true)]
    public partial class LicensePage : MvxContentPage
    {
        public LicensePage()
        {
            InitializeComponent();
        }
    }
}
