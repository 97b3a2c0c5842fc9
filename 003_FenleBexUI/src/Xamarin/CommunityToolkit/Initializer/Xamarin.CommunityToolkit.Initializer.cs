using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit;

namespace Xamarin.CommunityToolkit.Initializer
{
    /// <summary>
    /// XCT init caller, produced from info of the project. This avoids need to call XCT.Init() manually.
    /// </summary>
    internal sealed class XCTInitCaller
    {
        /// <summary>
        /// Runs the toolkit's own initialisation, so the app never has to call XCT.Init() itself.
        /// </summary>
        public void CallInit()
        {
            Helpers.XCT.Init();
        }
    }
}
