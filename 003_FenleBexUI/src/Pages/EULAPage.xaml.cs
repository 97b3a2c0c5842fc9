/*
 * Displays the licence agreement by pointing the page's WebView at EULA.html under the platform's
 * asset base URL.
 */
using System.ComponentModel;
using System.IO;

using FenleBex.Core.Services.Interfaces;

using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;

using Xamarin.Forms;

namespace FenleBex.UI.Pages
{
    [DesignTimeVisible(false)]
    [MvxContentPagePresentation(NoHistory = true)]
    public partial class EULAPage : MvxContentPage
    {
        public EULAPage()
        {
            InitializeComponent();
            
            // The base URL comes from a per-platform implementation resolved through
            // DependencyService, so each platform decides where EULA.html is read from.
            string url = Path.Combine(DependencyService.Get<IPlatformService>().GetAssetsBaseUrl(), "EULA.html");
            WebView.Source = new UrlWebViewSource { Url = url };
        }
    }
}
