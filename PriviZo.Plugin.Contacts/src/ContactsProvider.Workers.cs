using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PriviZo.Devices;
using PriviZo.Framework;
using PriviZo.PDI.rfc2426;

namespace PriviZo.Plugin
{
    public partial class PhoneInfo
    {
        /// <summary>
        /// this() runs first, so the fields set here are not overwritten by the parameterless
        /// setup.
        /// </summary>
        internal PhoneInfo(int id, PhoneType type, string number, string label)
            : this()
        {
            _id = id;
            _type = type;
            _number = number;
            _label = label;
        }
    }

    public partial class Email
    {
        internal Email(int id, EmailType type, string address, string label)
            : this()
        {
            _id = id;
            _type = type;
            _emailAddress = address;
            _label = label;
        }
    }

    public partial class PostalAddress
    {
        internal PostalAddress(int id, AddressType type, string display, string street, string city, string state, string zipCode, string label)
            : this()
        {
            _id = id;
            _type = type;
            _displayAddress = display;
            _street = street;
            _city = city;
            _state = state;
            _zipCode = zipCode;
            _label = label;
        }
    }

    /// <summary>
    /// The phone's contacts, read from and written to its contacts channel: the table "data" holds
    /// one row per entry of a contact (its raw_contact_id), of the kind its mimetype names, with
    /// the value in data1, the entry's type in data2 and its label in data3; a name row has the
    /// display name in data1, the given name in data2 and the family name in data3; a postal address
    /// row has the formatted address in data1, the street in data4, the city in data7, the region in
    /// data8 and the postcode in data9.
    /// </summary>
    public partial class ContactsProvider
    {
        private const string DataTable = "data";
        /// <summary>
        /// The order must match the reads in LoadBasicInfo: _id, raw_contact_id, mimetype, data1 to
        /// data3, then data4, data7, data8 and data9.
        /// </summary>
        private static readonly string[] DataColumns = { "_id", "raw_contact_id", "mimetype", "data1", "data2", "data3", "data4", "data7", "data8", "data9" };
        private const string Mimetype_Phone = "vnd.android.cursor.item/phone_v2";
        private const string Mimetype_Email = "vnd.android.cursor.item/email_v2";
        private const string Mimetype_NickName = "vnd.android.cursor.item/nickname";
        private const string Mimetype_Note = "vnd.android.cursor.item/note";
        private const string Mimetype_Website = "vnd.android.cursor.item/website";
        private const string Mimetype_ContactName = "vnd.android.cursor.item/name";
        private const string Mimetype_Address = "vnd.android.cursor.item/postal-address_v2";

        private readonly PluginBase plugin;
        private OrganizationCollection _organizations = new OrganizationCollection();
        private List<GroupMembership> _membershipLst = new List<GroupMembership>();
        private List<PhoneInfo> _phoneLst = new List<PhoneInfo>();
        private List<Email> _emails = new List<Email>();
        private List<IM> _ims = new List<IM>();
        private List<PostalAddress> _postalAddresses = new List<PostalAddress>();
        private List<NickName> _nickNames = new List<NickName>();
        private List<ContactName> _contactNames = new List<ContactName>();
        private List<Note> _notes = new List<Note>();
        private List<Website> _websites = new List<Website>();
        private List<Photo> _photoLst = new List<Photo>();

        /// <summary>
        /// Raised by both the vCard import and the desktop import.
        /// </summary>
        public event EventHandler<RunWorkerCompletedEventArgs> ImportCompleted;
        public event EventHandler<RunWorkerCompletedEventArgs> ExportCompleted;

        public ContactsProvider(PluginBase plugin)
        {
            this.plugin = plugin;
            // Each new provider replaces _instance.
            _instance = this;
            _contacts = new List<ContactInfo>();
            _peopleLst = new List<PeopleInfo>();
            _groupLst = new GroupCollection();
            _accountLst = new List<ContactAccount>();
            _rawContactLst = new List<RawContact>();
            // RunWorkerCompleted runs on the starting thread's synchronization context, such as
            // the UI thread, so these events can touch forms.
            backWorker = Worker(backWorker_DoWork, (s, e) => LoadBasicInfoCompleted?.Invoke(this, e));
            deleteWorker = Worker(deleteWorker_DoWork, (s, e) => DeleteCompleted?.Invoke(this, e));
            importWorker_vCard = Worker(importWorker_DoWork, (s, e) => ImportCompleted?.Invoke(this, e));
            exportWorker_vCard = Worker(exportWorker_vCard_DoWork, (s, e) => ExportCompleted?.Invoke(this, e));
            importWorker_OutLook = Worker(importWorker_OutLook_DoWork, (s, e) => ImportCompleted?.Invoke(this, e));
        }

        private static BackgroundWorker Worker(DoWorkEventHandler work, RunWorkerCompletedEventHandler completed)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += work;
            worker.RunWorkerCompleted += completed;
            return worker;
        }

        public void LoadBasicInfoAsync()
        {
            backWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Call only once the previous delete has completed. The list is stored first, and a busy
        /// worker makes RunWorkerAsync throw.
        /// </summary>
        public void DeleteAsync(List<ContactInfo> contacts)
        {
            toDelectedContacts = contacts;
            deleteWorker.RunWorkerAsync();
        }

        public void ImportAsync(Form owner, string[] files)
        {
            importOwner_vCard = owner;
            importFiles_vCard = files;
            importWorker_vCard.RunWorkerAsync();
        }

        /// <summary>
        /// The contacts that an export writes.
        /// </summary>
        internal List<ContactInfo> ExportContacts
        {
            set { exportContacts_vCard = value; }
        }

        public void ExportAsync(Form owner, List<ContactInfo> contacts, string path)
        {
            exportOwner_vCard = owner;
            exportContacts_vCard = contacts;
            exportPath_vCard = path;
            exportWorker_vCard.RunWorkerAsync();
        }

        public void ImportFromOutLookAsync(Form owner)
        {
            importOwner_OutLook = owner;
            importWorker_OutLook.RunWorkerAsync();
        }

        /// <summary>
        /// Each get asks for a new channel. The methods below take one into a local, so all their
        /// commands share it.
        /// </summary>
        private IChannel Channel
        {
            get { return plugin.Android.ChannelManager.CreateChannel(BusinessType.Contacts); }
        }

        /// <summary>
        /// Reads every contact of the phone, grouping its rows by raw_contact_id.
        /// </summary>
        internal void LoadBasicInfo()
        {
            // The empty condition reads every row, ordered by _id. The reply is a row count, then
            // each row's ten columns as strings.
            ByteReader reader = Channel.QueryEntities(DataTable, DataColumns, "", "_id");
            Dictionary<int, ContactInfo> byId = new Dictionary<int, ContactInfo>();
            // A reload replaces the per-kind lists rather than adding to them.
            _contacts.Clear();
            _peopleLst.Clear();
            _phoneLst.Clear();
            _emails.Clear();
            _contactNames.Clear();
            _notes.Clear();
            _nickNames.Clear();
            _websites.Clear();
            _postalAddresses.Clear();
            for (int count = reader.ReadInt32(); count > 0; count--)
            {
                // int.Parse throws on a non-numeric id and stops the load, leaving the lists
                // partly filled.
                int id = int.Parse(reader.ReadString());
                int rawId = int.Parse(reader.ReadString());
                string mimetype = reader.ReadString();
                string data1 = reader.ReadString(), data2 = reader.ReadString(), data3 = reader.ReadString();
                string street = reader.ReadString(), city = reader.ReadString(), region = reader.ReadString(), postcode = reader.ReadString();
                ContactInfo contact;
                // A contact's first row creates it, so _contacts follows the order of each
                // contact's lowest _id.
                if (!byId.TryGetValue(rawId, out contact))
                {
                    byId[rawId] = contact = new ContactInfo();
                    contact.People.Id = rawId;
                    _contacts.Add(contact);
                    _peopleLst.Add(contact.People);
                }
                int type;
                // Empty or non-numeric data2 leaves type 0. "2" gives type 2.
                int.TryParse(data2, out type);
                // Rows of other mimetypes are skipped, though the contact they belong to is still
                // created.
                switch (mimetype)
                {
                    // A later name row of the same contact overwrites the earlier values.
                    case Mimetype_ContactName:
                        contact.ContactName.Id = id;
                        contact.ContactName.DisplayName = data1;
                        contact.ContactName.GivenName = data2;
                        contact.ContactName.FamilyName = data3;
                        _contactNames.Add(contact.ContactName);
                        break;
                    case Mimetype_Phone:
                        PhoneInfo phone = new PhoneInfo(id, (PhoneType)type, data1, data3);
                        contact.Phones.Add(phone);
                        _phoneLst.Add(phone);
                        break;
                    case Mimetype_Email:
                        Email email = new Email(id, (EmailType)type, data1, data3);
                        contact.Emails.Add(email);
                        _emails.Add(email);
                        break;
                    case Mimetype_Address:
                        PostalAddress address = new PostalAddress(id, (AddressType)type, data1, street, city, region, postcode, data3);
                        contact.PostalAddresses.Add(address);
                        _postalAddresses.Add(address);
                        break;
                    case Mimetype_Note:
                        Note note = new Note(data1) { Id = id };
                        contact.Notes.Add(note);
                        _notes.Add(note);
                        break;
                    case Mimetype_NickName:
                        NickName nick = new NickName { Id = id, Data = data1 };
                        contact.NickNames.Add(nick);
                        _nickNames.Add(nick);
                        break;
                    case Mimetype_Website:
                        Website site = new Website { Id = id, Data = data1 };
                        contact.Websites.Add(site);
                        _websites.Add(site);
                        break;
                }
            }
            // Set only after every row has been read, so a failed read leaves the flag as it was.
            _basicInfoLoaded = true;
        }

        /// <summary>
        /// Removes the contacts' rows from the phone.
        /// </summary>
        internal void DeleteContacts(List<ContactInfo> contacts)
        {
            IChannel channel = Channel;
            foreach (ContactInfo contact in contacts)
            {
                // One command removes all the contact's rows. The per-kind lists keep their
                // entries until the next load.
                channel.Execute(Command("delete", "raw_contact_id=" + contact.People.Id));
                _contacts.Remove(contact);
            }
        }

        /// <summary>
        /// Layout: command, table, condition, the pair count, then names and values alternately.
        /// Six strings give a count of 3. A null value is sent as empty.
        /// </summary>
        private static ByteWriter Command(string command, string condition, params string[] pairs)
        {
            ByteWriter writer = new ByteWriter();
            writer.Write(command);
            writer.Write(DataTable);
            writer.Write(condition);
            writer.Write(pairs.Length / 2);
            foreach (string value in pairs)
            {
                writer.Write(value ?? string.Empty);
            }
            return writer;
        }

        /// <summary>
        /// Import looks these up in reverse, so each value must be distinct. A type missing here
        /// becomes OtherTel on import and Unspecified on export.
        /// </summary>
        private static readonly Dictionary<PhoneType, PhoneNumberType_enum> PhoneKinds = new Dictionary<PhoneType, PhoneNumberType_enum>
        {
            { PhoneType.HomeTel, PhoneNumberType_enum.HOME },
            { PhoneType.MobileTel, PhoneNumberType_enum.CELL },
            { PhoneType.WorkTel, PhoneNumberType_enum.WORK },
            { PhoneType.WorkFax, PhoneNumberType_enum.WORK | PhoneNumberType_enum.FAX },
            { PhoneType.HomeFax, PhoneNumberType_enum.HOME | PhoneNumberType_enum.FAX },
            { PhoneType.Pager, PhoneNumberType_enum.PAGER },
            { PhoneType.CarTel, PhoneNumberType_enum.CAR },
            { PhoneType.CompanyMain, PhoneNumberType_enum.Company },
        };

        /// <summary>
        /// Import adds INTERNET before matching, so a card's HOME address maps to Home. A kind with
        /// any other flag falls to Other.
        /// </summary>
        private static readonly Dictionary<EmailType, EmailAddressType_enum> EmailKinds = new Dictionary<EmailType, EmailAddressType_enum>
        {
            { EmailType.Home, EmailAddressType_enum.INTERNET | EmailAddressType_enum.HOME },
            { EmailType.Work, EmailAddressType_enum.INTERNET | EmailAddressType_enum.WORK },
        };

        private static readonly Dictionary<AddressType, DeliveryAddressType_enum> AddressKinds = new Dictionary<AddressType, DeliveryAddressType_enum>
        {
            { AddressType.Home, DeliveryAddressType_enum.HOME },
            { AddressType.Work, DeliveryAddressType_enum.WORK },
        };

        /// <summary>
        /// Writes the cards' contacts to the phone, each as a new contact, but for a card whose
        /// name a contact on the phone already has; e.Result is how many were written.
        /// </summary>
        internal void DoImport(string[] files, DoWorkEventArgs e)
        {
            // Reloads first, so the name check sees what the phone holds now.
            LoadBasicInfo();
            // This set also skips a second card with the same name within the files. A card
            // without a name counts as "".
            HashSet<string> names = new HashSet<string>(_contacts.Select(c => c.ContactName.DisplayName));
            IChannel channel = Channel;
            int count = 0;
            foreach (vCardEx card in files.SelectMany(vCardEx.ReadFile))
            {
                if (!names.Add(card.FormattedName ?? string.Empty))
                {
                    continue;
                }
                // The name row goes in with raw_contact_id 0, and its new _id is read from the
                // reply. The update then makes that _id the contact's raw_contact_id, which every
                // later row of this card uses.
                int rawId = channel.Execute(Command("insert", "", "mimetype", Mimetype_ContactName, "raw_contact_id", "0",
                    "data1", card.FormattedName, "data2", card.Name == null ? "" : card.Name.FirstName, "data3", card.Name == null ? "" : card.Name.LastName)).ReadInt32();
                channel.Execute(Command("update", "_id=" + rawId, "raw_contact_id", rawId.ToString()));
                foreach (PhoneNumber phone in card.PhoneNumbers)
                {
                    PhoneType type = PhoneKinds.Where(k => k.Value == phone.NumberType).Select(k => k.Key).DefaultIfEmpty(PhoneType.OtherTel).First();
                    // data2 holds the type's numeric value, as LoadBasicInfo reads it back. The
                    // label is left empty.
                    channel.Execute(Command("insert", "", "raw_contact_id", rawId.ToString(), "mimetype", Mimetype_Phone, "data1", phone.Number, "data2", ((int)type).ToString(), "data3", ""));
                }
                foreach (EmailAddress email in card.EmailAddresses)
                {
                    EmailType type = EmailKinds.Where(k => k.Value == (email.EmailType | EmailAddressType_enum.INTERNET)).Select(k => k.Key).DefaultIfEmpty(EmailType.Other).First();
                    channel.Execute(Command("insert", "", "raw_contact_id", rawId.ToString(), "mimetype", Mimetype_Email, "data1", email.Email, "data2", ((int)type).ToString(), "data3", ""));
                }
                foreach (DeliveryAddress address in card.Addresses)
                {
                    AddressType type = AddressKinds.Where(k => k.Value == address.AddressType).Select(k => k.Key).DefaultIfEmpty(AddressType.Other).First();
                    // The columns match the ones LoadBasicInfo reads for an address.
                    channel.Execute(Command("insert", "", "raw_contact_id", rawId.ToString(), "mimetype", Mimetype_Address, "data1", address.Label, "data2", ((int)type).ToString(), "data3", "",
                        "data4", address.Street, "data7", address.Locality, "data8", address.Region, "data9", address.PostalCode));
                }
                foreach (Note note in card.Notes.Select(n => new Note(n.Data)))
                {
                    channel.Execute(Command("insert", "", "raw_contact_id", rawId.ToString(), "mimetype", Mimetype_Note, "data1", note.Data, "data2", "", "data3", ""));
                }
                foreach (string nick in card.NickNames)
                {
                    channel.Execute(Command("insert", "", "raw_contact_id", rawId.ToString(), "mimetype", Mimetype_NickName, "data1", nick, "data2", "", "data3", ""));
                }
                foreach (Url url in card.Urls)
                {
                    channel.Execute(Command("insert", "", "raw_contact_id", rawId.ToString(), "mimetype", Mimetype_Website, "data1", url.Data, "data2", "", "data3", ""));
                }
                // Counts contacts written, not rows. Skipped duplicates are not counted.
                count++;
            }
            e.Result = count;
        }

        /// <summary>
        /// Writes the chosen contacts to one .vcf file; e.Result is how many.
        /// </summary>
        internal void DoExportToVCard(string path, DoWorkEventArgs e)
        {
            List<vCardEx> cards = new List<vCardEx>();
            // Reads the list that ExportAsync or ExportContacts last set.
            foreach (ContactInfo contact in exportContacts_vCard)
            {
                vCardEx card = new vCardEx();
                card.Name = new Name(contact.ContactName.FamilyName, contact.ContactName.GivenName, string.Empty, string.Empty, string.Empty);
                card.FormattedName = contact.ContactName.DisplayName;
                foreach (PhoneInfo phone in contact.Phones)
                {
                    PhoneNumberType_enum kind;
                    // Types missing from the maps fall back to Unspecified here, plain INTERNET
                    // for email, and the enum's default for addresses.
                    card.PhoneNumbers.Add(PhoneKinds.TryGetValue(phone.Type, out kind) ? kind : PhoneNumberType_enum.Unspecified, phone.Number);
                }
                foreach (Email email in contact.Emails)
                {
                    EmailAddressType_enum kind;
                    card.EmailAddresses.Add(EmailKinds.TryGetValue(email.Type, out kind) ? kind : EmailAddressType_enum.INTERNET, email.EmailAddress);
                }
                foreach (PostalAddress address in contact.PostalAddresses)
                {
                    DeliveryAddressType_enum kind;
                    card.Addresses.Add(new DeliveryAddress
                    {
                        AddressType = AddressKinds.TryGetValue(address.Type, out kind) ? kind : default(DeliveryAddressType_enum),
                        Street = address.Street, Locality = address.City, Region = address.State, PostalCode = address.ZipCode, Label = address.DisplayAddress,
                    });
                }
                contact.Notes.ForEach(note => card.Notes.Add(note.Data));
                contact.NickNames.ForEach(nick => card.NickNames.Add(nick.Data));
                contact.Websites.ForEach(site => card.Urls.Add(UrlType_enum.DEFAULT, site.Data));
                cards.Add(card);
            }
            // The file is written once, after all cards are built.
            vCardEx.WriteFile(path, cards);
            e.Result = cards.Count;
        }

        /// <summary>
        /// A desktop mail program's contacts would come in here; this machine has none.
        /// </summary>
        internal void ImportFromOutLook(DoWorkEventArgs e)
        {
            // The exception reaches the completed handler as e.Error. Reading e.Result while Error
            // is set throws, so ImportCompleted handlers must check Error first.
            importCount_OutLook = 0;
            throw new NotSupportedException("No desktop mail program is installed.");
        }
    }
}
