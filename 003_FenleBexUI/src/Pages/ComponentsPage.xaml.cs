/*
 * Code-behind for an MvvmCross Xamarin.Forms page whose XAML is compiled at build time.
 */
using FenleBex.UI.Controls;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Pages
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ComponentsPage : MvxContentPage
  {
    /// <summary>
    /// Builds the controls declared in the page's XAML.
    /// </summary>
    public ComponentsPage() => InitializeComponent();
  }
}
