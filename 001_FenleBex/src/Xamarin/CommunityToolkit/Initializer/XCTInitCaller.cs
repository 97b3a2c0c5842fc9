using Android.Content;
using Android.Runtime;

using Java.Lang;

using Xamarin.Essentials;


namespace Xamarin.CommunityToolkit.Initializer
{
    sealed class XCTInitCaller
    {
        /// <summary>
        /// Thin wrapper so the community toolkit's initialisation can be invoked from one place.
        /// </summary>
        public void CallInit() =>
            Xamarin.CommunityToolkit.Helpers.XCT.Init();
    }
}
