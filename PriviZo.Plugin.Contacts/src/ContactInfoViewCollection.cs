using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 联系人属性视图集合
    /// </summary>
    [Editor("PriviZo.Plugin.ContactInfoViewEditor", typeof(UITypeEditor))]
    public class ContactInfoViewCollection : ContactCollectionBase<ContactInfoView>
    {
        private ContactKindView contactKindView;

        /// <summary>
        /// The owning ContactKindView is fixed here and has no setter; a null view is stored as
        /// given.
        /// </summary>
        public ContactInfoViewCollection(ContactKindView view)
        {
            contactKindView = view;
        }

        public ContactKindView ContactKindView
        {
            get { return contactKindView; }
        }

        /// <summary>
        /// A row added to the kind goes on the kind's card.
        /// </summary>
        protected override void DoAdd(ContactInfoView item)
        {
            item.Attach(contactKindView);
        }
    }
}
