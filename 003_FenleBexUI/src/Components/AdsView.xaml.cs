/*
 * Content view whose layout comes entirely from its compiled XAML, with no code-behind logic.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdsView : ContentView
    {
        public AdsView()
        {
            InitializeComponent();
        }
    }
}
