/*
 * Holds the kind views shown on one ContactView. The base collection checks or assigns each item's
 * Key during the typed Add, and the DoAdd override then ties the new kind to the owning view.
 */
using System.Windows.Forms.Layout;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace PriviZo.Plugin
{
    public class ContactKindCollection : ContactCollectionBase<ContactKindView>
    {
        private ContactView conView;
        /// <summary>
        /// 应用在那个联系人视图上。
        /// </summary>
        internal ContactView ConView
        {
            get
            {
                return conView;
            }
        }

        /// <summary>
        /// The view is stored once here and never replaced, so every kind added through this
        /// collection goes to the same ContactView.
        /// </summary>
        public ContactKindCollection(ContactView view)
        {
            conView = view;
        }

        /// <summary>
        /// A kind added to the collection goes on the card.
        /// </summary>
        protected override void DoAdd(ContactKindView item)
        {
            // Only the typed Add(T) of the base class calls DoAdd, so a kind added through the
            // non-generic IList.Add is stored without being linked or placed on the view. At this
            // point the item is already in the list and its Key has been checked or generated.
            item.ContactView = conView;
            conView.Controls.Add(item);
            // Layout is forced at once so the new child control is positioned without waiting for
            // the next layout pass.
            conView.PerformLayout();
        }
    }
}
