/*
 * Resource dictionary whose entries all come from its XAML, loaded on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Resources
{
    public partial class Colors : ResourceDictionary
    {
        public Colors()
        {
            InitializeComponent();
        }
    }
}
