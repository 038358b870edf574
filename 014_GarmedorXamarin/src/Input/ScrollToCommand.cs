/*
 * Wraps a CollectionView so callers can scroll it, to an item or to an index, without holding the
 * view itself.
 */
using System;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Input
{
    public class ScrollToCommand
    {
        private CollectionView collectionView;

        public ScrollToCommand(CollectionView collectionView)
        {
            // Rejects a null view; the field is set only here, so every Execute call has a view to
            // scroll.
            this.collectionView = collectionView ?? throw new ArgumentNullException(nameof(collectionView));
        }

        public void Execute(object item, object groupItem = null, ScrollToPosition position = ScrollToPosition.Center, bool animated = true)
        {
            if (item is null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            collectionView.ScrollTo(item, groupItem, position, animated);
        }

        /// <summary>
        /// A group index of -1 means no group. Unlike the item overload, this one checks no
        /// argument and passes the values straight to ScrollTo.
        /// </summary>
        public void Execute(int index, int groupIndex = -1, ScrollToPosition position = ScrollToPosition.Center, bool animated = true)
        {
            collectionView.ScrollTo(index, groupIndex, position, animated);
        }
    }
}
