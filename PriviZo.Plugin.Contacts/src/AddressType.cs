/// <summary>
/// Indicates the different allowed types of addresses.
/// </summary>
namespace PriviZo.Plugin
{
    /// <summary>
    /// Marks what a sync pass does with an entry; UnChanged is the default value of a field of this
    /// type.
    /// </summary>
    public enum ActionState
    {
        UnChanged,
        Add,
        Edited,
        Deleted
    }

    /// <summary>
    /// Values are fixed numbers, so stored or sent values keep their meaning if members are
    /// reordered.
    /// </summary>
    public enum AddressType
    {
        Custom = 0,
        Home = 1,
        Work = 2,
        Other = 3
    }
}
