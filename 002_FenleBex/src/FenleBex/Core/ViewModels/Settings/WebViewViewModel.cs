/*
 * Shows the URL or file path it gets on navigation in a web view, titles the page after the file
 * name, and closes itself through CloseCommand.
 */
using System.IO;
using MvvmCross.Commands;
using Serilog;
using Xamarin.Forms;

namespace FenleBex.Core.ViewModels.Settings
{
	public class WebViewViewModel : BaseViewModel<string>
	{
		public WebViewViewModel()
		{
			CloseCommand = new MvxCommand(CloseWebView);
		}

		public override void Prepare(string parameter)
		{
			SourceUrl = new UrlWebViewSource
			{
				Url = parameter
			};

			try
			{
				// If the path helper throws ArgumentException, the error is logged and Title stays
				// null, so the page still opens but has no title.
				Title = Path.GetFileNameWithoutExtension(parameter);
			}
			catch (System.ArgumentException)
			{
				Log.Logger.Error("Could not set WebView Title to: " + parameter);
			}
		}

		public string Title { get; private set; }

		public UrlWebViewSource SourceUrl { get; private set; }

		public IMvxCommand CloseCommand { get; }

		private void CloseWebView()
		{
			NavigationService.Close(this);
		}
	}
}
