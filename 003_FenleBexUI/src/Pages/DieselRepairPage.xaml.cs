/*
 * Code-behind that loads the DieselRepairPage view's layout from its XAML markup.
 */
using MvvmCross.Forms.Views;

namespace FenleBex.UI.Pages
{
    public partial class DieselRepairPage : MvxContentPage
    {
        public DieselRepairPage()
        {
            InitializeComponent();
        }
    }
}
