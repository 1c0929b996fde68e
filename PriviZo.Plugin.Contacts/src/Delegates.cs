/*
 * Declares the handler signatures for events raised by contact view controls. Each takes the
 * sender plus an args object: System.EventArgs for the photo edit, delete and change events, and a
 * specific args class for every other event.
 */
namespace PriviZo.Plugin
{
    public delegate void ValidatedHander(object sender, ValidatedEventArgs args);

    public delegate void ClickLabelHandler(object sender, DoubleClickLabelEventArgs args);

    public delegate void ItemRemoveHandler(object sender, ItemRemoveEventArgs args);

    public delegate void EditPhotoHandler(object sender, System.EventArgs args);

    public delegate void DelPhotoHandler(object sender, System.EventArgs args);

    public delegate void PhotoChangedHandler(object sender, System.EventArgs args);

    public delegate void BuildAddItemHandler(object sender, BuildAddItemEventArgs args);

    public delegate void ItemAddedHander(object sender, ItemAddedEventArgs args);

    public delegate void ChangeedLabelHandler(object sender, ChangingLabelEventArgs args);
}
