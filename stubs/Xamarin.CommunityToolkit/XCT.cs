// Stand-in for Xamarin.CommunityToolkit's XCT.Init(): calling it loads this assembly, so XAML that names
// the toolkit's xmlns finds its types; off-device there is nothing else to set up.
namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        public static void Init()
        {
        }
    }
}
