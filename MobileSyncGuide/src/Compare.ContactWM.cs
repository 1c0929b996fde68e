/*
 * Turns an ExportOption flags value into read-only booleans, one per data category, that callers
 * can query to decide which categories to show.
 */
using System.Windows.Forms;

namespace MobileSyncGuide
{
    public class ExportList
    {
        /// <summary>
        /// These fields are set only in the constructor, so an instance never changes after
        /// creation.
        /// </summary>
        private bool _showAdressBook;
        private bool _showMsg;
        private bool _showCallHistory;
        private bool _showeBook;
        private bool _showApplication;
        private bool _showCalendar;
        private bool _showNote;

        public bool ShowAddressBook
        {
            get { return _showAdressBook; }
        }
        public bool ShowMsg
        {
            get { return _showMsg; }
        }
        public bool ShowCallHistory
        {
            get { return _showCallHistory; }
        }
        public bool ShowEbook
        {
            get { return _showeBook; }
        }
        public bool ShowApplication
        {
            get { return _showApplication; }
        }
        public bool ShowCalendar
        {
            get { return _showCalendar; }
        }
        public bool ShowNote
        {
            get { return _showNote; }
        }

        public ExportList(ExportOption option)
        {
            // Each test needs every bit of that flag present in option. Unmatched fields keep
            // their default false, so AddressBook combined with Note sets only ShowAddressBook and
            // ShowNote.
            if ((option & ExportOption.AddressBook) == ExportOption.AddressBook) _showAdressBook = true;
            if ((option & ExportOption.MSG) == ExportOption.MSG) _showMsg = true;
            if ((option & ExportOption.CallHistory) == ExportOption.CallHistory) _showCallHistory = true;
            if ((option & ExportOption.eBook) == ExportOption.eBook) _showeBook = true;
            if ((option & ExportOption.Application) == ExportOption.Application) _showApplication = true;
            if ((option & ExportOption.Calendar) == ExportOption.Calendar) _showCalendar = true;
            if ((option & ExportOption.Note) == ExportOption.Note) _showNote = true;
        }
    }
}
