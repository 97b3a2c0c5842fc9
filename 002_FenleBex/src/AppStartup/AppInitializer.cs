/*
 * Initializes the Xamarin Community Toolkit helpers through XCT.Init.
 */
namespace AppStartup
{
    internal sealed class AppInitializer
    {
        public void InitializeToolkit()
        {
            Xamarin.CommunityToolkit.Helpers.XCT.Init();
        }
    }
}
