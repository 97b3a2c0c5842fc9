/*
 * CollectionView subclass that adds nothing beyond an empty constructor.
 */
using Xamarin.Forms;

namespace FenleBex.UI.Controls
{
    public class StickyHeaderCollectionView : CollectionView
    {
        public StickyHeaderCollectionView()
        {
        }
    }
}
