using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.OS;
using MvvmCross.Forms.Platforms.Android.Views;
using FenleBex.Core.ViewModels.Main;
using Acr.UserDialogs;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Rg.Plugins.Popup;
using SQLitePCL;
using Serilog;
namespace FenleBex.Droid
{
  [Activity(Theme = "@style/AppTheme")]
  public class MainActivity : MvxFormsAppCompatActivity<MainViewModel>
    {
      protected override void OnCreate(Bundle bundle)
      {
        // Must be set before base.OnCreate, which inflates the Forms toolbar.
        FormsAppCompatActivity.ToolbarResource = Resource.Layout.toolbar;
        // Initialises the SQLite native provider before any database access during startup.
        Batteries_V2.Init();
               
        base.OnCreate(bundle);
        // These helpers need the activity, so they follow base.OnCreate.
        UserDialogs.Init(this);
        Popup.Init(this);
        Xamarin.Essentials.Platform.Init(this, bundle);
      }
      
      public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
      {
        Log.Information($"OnRequestPermissionsResult: {requestCode}");

        // An empty array leaves its string empty, so only the separating space is logged.
        var szPermissions = "";
        var szResults = "";

        foreach (var perm in permissions)
        {
          szPermissions += $" [ {perm} ]";
        }
        foreach (var result in grantResults)
        {
          szResults += $" [ {result} ]";
        }

        Log.Information(szPermissions + " " + szResults);

        // Essentials must see the results to complete its pending permission requests.
        Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
      }

    }
}
