// Stand-in for Rg.Plugins.Popup (Android start-up): keeps the activity it is given; popups are shown
// through PopupNavigation.Instance, which needs no platform set-up off-device.
using Android.App;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static Activity Context { get; private set; }

        public static void Init(Activity context)
        {
            Context = context;
        }
    }
}
