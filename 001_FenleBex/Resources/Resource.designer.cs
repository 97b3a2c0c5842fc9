// Resource ids for the Android resources of this project, kept as Xamarin.Android projects keep
// their generated Resource.designer.cs.
namespace FenleBex.Droid
{
    public partial class Resource
    {
        public partial class Layout
        {
            public const int toolbar = 2131427328;
        }

        public partial class Style
        {
            public const int AppTheme = 2131623936;
        }
    }
}
