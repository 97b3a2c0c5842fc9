// Stand-in for Acr.UserDialogs: the static entry point. Off-device the dialogs are text on DialogConsole.
using Android.App;

namespace Acr.UserDialogs
{
    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new ConsoleUserDialogs();

        public static Activity CurrentActivity { get; private set; }

        public static void Init(Activity activity)
        {
            CurrentActivity = activity;
        }
    }
}
