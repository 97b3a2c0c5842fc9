/*
 * Resource dictionary whose contents are declared only in XAML and loaded when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Templates
{
    public partial class ParameterTemplate : ResourceDictionary
    {
        public ParameterTemplate()
        {
            InitializeComponent();
        }


    }
}
