/*
 * Groups five internal constant module name strings; the address book value ends in a 2 that its
 * constant's name lacks.
 */
namespace PriviZo.Plugin
{
    class WebBackupString
    {
        #region  module const string
        internal const string ADDRESSBOOK = "AddressBook2";
        internal const string SMS = "SMS";
        internal const string CALLHISTORY = "CallHistory";
        internal const string CALENDAR = "Calendar";
        internal const string NOTE = "Notes";
        #endregion
    }
}
