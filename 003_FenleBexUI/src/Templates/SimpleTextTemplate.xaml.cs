/*
 * Resource dictionary loaded from XAML that is compiled at build time rather than parsed at
 * runtime.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimpleTextTemplate : ResourceDictionary
    {
        public SimpleTextTemplate()
        {
            InitializeComponent();
        }
    }
}
