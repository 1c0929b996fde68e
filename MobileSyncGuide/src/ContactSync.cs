/*
 * Converts contact items to vCard files in a temporary folder, and converts those files back into
 * contact items. Export takes the list from Contact.GetContact and maps each item's fields onto a
 * vCardEx card. It writes one .vcf file per contact under tmpFolder\Contact and renames the file
 * when names clash. Import reads every .vcf file in that folder and rebuilds ContactItem objects
 * through the private lookup helpers, SetContactOtherPhone and MakeThumbnail, then passes them to
 * Contact.Add in batches of 50. Both methods return false unless the device is set and connected,
 * and both report through SyncProgress, whose handler can stop the run by setting Interrupt on the
 * shared args. The encodings chosen on export (organization parts joined by ';', e-mail and
 * address type flags) are the ones Import decodes, so any change must be made on both sides.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using WindowsMobile;
using MobileSyncGuide;
using PriviZo.PDI.rfc2426;

namespace MobileSyncGuide
{
    /// <summary>
    /// An instance works on one device and one folder, both fixed at construction and shared by
    /// Export and Import.
    /// </summary>
    public class ContactSync : SyncInterface
    {
        /// <summary>
        /// Export writes to and Import reads from the Contact subfolder of this path, so a round
        /// trip needs the same path for both.
        /// </summary>
        private string tmpFolder = string.Empty;

        /// <summary>
        /// Only tested for null and IsConnected as a gate before any work; no data passes through
        /// it in this class.
        /// </summary>
        private Device mobile;

        /// <summary>
        /// No argument is checked here; a null device makes Export and Import return false instead
        /// of throwing.
        /// </summary>
        public ContactSync(Device mobile, string tmpFolder)
        {
            this.mobile = mobile;
            this.tmpFolder = tmpFolder;
        }

        /// <summary>
        /// Backing delegate for SyncProgress, invoked directly (after a null check) from the export
        /// loop and the import batches.
        /// </summary>
        private EventHandler<SyncProgressEventArgs> syncProgressHandler;

        /// <summary>
        /// Backing delegate for SyncCompleted; nothing in this class invokes it.
        /// </summary>
        private EventHandler<SyncCompletedEventArgs> syncCompletedHandler;

        #region SyncInterface 成员

        public event EventHandler<SyncProgressEventArgs> SyncProgress
        {
            // Synchronized makes the accessor lock the instance, so two threads subscribing at
            // once can't lose a handler through the non-atomic +=.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                syncProgressHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                syncProgressHandler -= value;
            }
        }

        public event EventHandler<SyncCompletedEventArgs> SyncCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                syncCompletedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                syncCompletedHandler -= value;
            }
        }

        /// <summary>
        /// Returns true once every contact has been written. It returns false when the device is
        /// missing or disconnected, or when a progress handler sets Interrupt. Exceptions from
        /// parsing fields or writing files are not caught and reach the caller.
        /// </summary>
        public bool Export()
        {
            if (mobile != null && mobile.IsConnected)
            {
                List<ContactItem> contacts;
                contacts = Contact.GetContact();
                
                // Total is the contact count and Step counts written files; the same args object
                // is passed to every progress event.
                SyncProgressEventArgs pg = new SyncProgressEventArgs(0, contacts.Count, string.Empty);
                pg.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.CreateVcard", "正在生成vCard文件...( {0}/{1} )"), pg.Step, pg.Total);
                //导出PIM信息
                foreach (ContactItem c in contacts)
                {
                    #region contact

                    // A fresh card per contact; fields that are empty on the item are left unset
                    // so they are not written.
                    vCardEx card = new vCardEx();
                    // Only last and first name are carried over; the other three name parts are
                    // always empty.
                    Name name = new Name(c.LastName, c.FirstName, string.Empty, string.Empty, string.Empty);
                    card.Name = name;
                    card.FormattedName = c.FileAs;
                    if (!string.IsNullOrEmpty(c.CompanyName))
                    {
                        card.Organization = c.CompanyName;
                    }
                    if (!string.IsNullOrEmpty(c.DepartMent) || !string.IsNullOrEmpty(c.OfficeLocation))
                    {
                        // The parts are always joined with ';' so import can split them back by
                        // position. With no company the result starts with ';', e.g. ";Sales",
                        // and an office without a department leaves it empty, "Acme;;B2".
                        card.Organization = card.Organization + ";" + c.DepartMent;
                    }
                    if (!string.IsNullOrEmpty(c.OfficeLocation))
                    {
                        card.Organization = card.Organization + ";" + c.OfficeLocation;
                    }
                    // Fields tested with .Length from here on must not be null, unlike those
                    // tested with IsNullOrEmpty, or the export throws.
                    if (c.NickName.Length > 0)
                    {
                        card.NickNames.Add(c.NickName);
                    }
                    if (c.JobTitle.Length > 0)
                    {
                        card.Title = c.JobTitle;
                    }
                    if (c.WebPage.Length > 0)
                    {
                        card.Urls.Add(UrlType_enum.DEFAULT, c.WebPage);
                    }
                    if (c.BodyText.Length > 0)
                    {
                        card.Notes.Add(c.BodyText);
                    }
                    // Parsed with Convert.ToDateTime under the current culture; a string it can't
                    // parse throws and ends the export. Import writes the date back as yyyy-MM-dd.
                    if (c.Birthday.Length > 0)
                    {
                        card.BirthDate = Convert.ToDateTime(c.Birthday);
                    }
                    if (c.Suffix.Length > 0)
                    {
                        card.Suffix = c.Suffix;
                    }
                    // Spaces are removed before storing, e.g. "Work, Family" becomes
                    // "Work,Family".
                    if (!string.IsNullOrEmpty(c.Categories))
                    {
                        card.Category = c.Categories.Replace(" ", "");
                    }
                    if (!string.IsNullOrEmpty(c.AssistantName))
                    {
                        card.AssistantName = c.AssistantName;
                    }
                    // The assistant number is written twice, once here as a card property and once
                    // below as a phone of type Assistant.
                    if (!string.IsNullOrEmpty(c.AssistantTelephoneNumber))
                    {
                        card.AssistantTel = c.AssistantTelephoneNumber;
                    }
                    if (!string.IsNullOrEmpty(c.Children))
                    {
                        card.Children = c.Children;
                    }
                    if (!string.IsNullOrEmpty(c.Spouse))
                    {
                        card.Spouse = c.Spouse;
                    }
                    if (c.MobileTelephoneNumber.Length > 0)
                    {
                        card.PhoneNumbers.Add(PhoneNumberType_enum.CELL, c.MobileTelephoneNumber);
                    }
                    if (c.HomeTelephoneNumber.Length > 0)
                    {
                        card.PhoneNumbers.Add(PhoneNumberType_enum.HOME, c.HomeTelephoneNumber);
                    }
                    // Import looks up WORK and takes the first entry carrying that flag, so this
                    // work number must be added before the WORK|FAX entry below, which also
                    // carries WORK.
                    if (c.BusinessTelephoneNumber.Length > 0)
                    {
                        card.PhoneNumbers.Add(PhoneNumberType_enum.WORK, c.BusinessTelephoneNumber);
                    }
                    if (c.CarTelephoneNumber.Length > 0)
                    {
                        card.PhoneNumbers.Add(PhoneNumberType_enum.CAR, c.CarTelephoneNumber);
                    }
                    if (c.PagerNumber.Length > 0)
                    {
                        card.PhoneNumbers.Add(PhoneNumberType_enum.PAGER, c.PagerNumber);
                    }
                    if (c.BusinessFaxNumber.Length > 0)
                    {
                        // Fax entries combine two flags, WORK|FAX for business and FAX|HOME for
                        // home; Import restores the business fax by asking for both flags
                        // together.
                        card.PhoneNumbers.Add(PhoneNumberType_enum.WORK | PhoneNumberType_enum.FAX, c.BusinessFaxNumber);
                    }
                    if (c.HomeFaxNumber.Length > 0)
                    {
                        card.PhoneNumbers.Add(PhoneNumberType_enum.FAX | PhoneNumberType_enum.HOME, c.HomeFaxNumber);
                    }
                    if (c.AssistantTelephoneNumber.Length > 0)
                    {
                        card.PhoneNumbers.Add(PhoneNumberType_enum.Assistant, c.AssistantTelephoneNumber);
                    }
                    if (c.CompanyTelephoneNumber.Length > 0)
                    {
                        card.PhoneNumbers.Add(PhoneNumberType_enum.Company, c.CompanyTelephoneNumber);
                    }
                    if (c.Business2TelephoneNumber.Length > 0)
                    {
                        card.PhoneNumbers.Add(PhoneNumberType_enum.Business2, c.Business2TelephoneNumber);
                    }
                    if (c.Home2TelephoneNumber.Length > 0)
                    {
                        card.PhoneNumbers.Add(PhoneNumberType_enum.Home2, c.Home2TelephoneNumber);
                    }
                    if (c.RadioTelephoneNumber.Length > 0)
                    {
                        card.PhoneNumbers.Add(PhoneNumberType_enum.Radio, c.RadioTelephoneNumber);
                    }
                    // Added only when the combined address text is non-empty, but only the
                    // separate street, city, state, code and country parts go into the card.
                    if (c.BusinessAddress.Length > 0)
                    {
                        card.Addresses.Add(DeliveryAddressType_enum.WORK, string.Empty, string.Empty, c.BusinessAddressStreet, c.BusinessAddressCity, c.BusinessAddressState, c.BusinessAddressCode, c.BusinessAddressCountry);
                    }
                    if (c.HomeAddress.Length > 0)
                    {
                        card.Addresses.Add(DeliveryAddressType_enum.HOME, string.Empty, string.Empty, c.HomeAddressStreet, c.HomeAddressCity, c.HomeAddressState, c.HomeAddressCode, c.HomeAddressCountry);
                    }
                    if (c.OtherAddress.Length > 0)
                    {
                        // The default type has no flags set; Import finds the other address by
                        // asking for that same empty type.
                        card.Addresses.Add(default(DeliveryAddressType_enum), string.Empty, string.Empty, c.OtherAddressStreet, c.OtherAddressCity, c.OtherAddressState, c.OtherAddressCode, c.OtherAddressCountry);
                    }
                    if (c.Email1Address.Length > 0)
                    {
                        // The type flag only marks which of the three slots the address came from:
                        // INTERNET for the first, AOL for the second, none for the third.
                        card.EmailAddresses.Add(EmailAddressType_enum.INTERNET, c.Email1Address);
                    }
                    if (c.Email2Address.Length > 0)
                    {
                        card.EmailAddresses.Add(EmailAddressType_enum.AOL, c.Email2Address);
                    }
                    if (c.Email3Address.Length > 0)
                    {
                        card.EmailAddresses.Add(default(EmailAddressType_enum), c.Email3Address);
                    }
                    if (c.IM1Address.Length > 0)
                    {
                        // Each IM slot is written with a fixed service label, whatever the address
                        // actually is.
                        card.IMAddresses.Add("QQ", c.IM1Address);
                    }
                    if (c.IM2Address.Length > 0)
                    {
                        card.IMAddresses.Add("MSN", c.IM2Address);
                    }
                    if (c.IM3Address.Length > 0)
                    {
                        card.IMAddresses.Add("GoogleTalk", c.IM3Address);
                    }
                    // Pictures of 12 bytes or fewer are skipped without trying to decode them.
                    if (c.Picture != null && c.Picture.Length>12)
                    {
                        //1.头像
                        // The stream stays open: the image reads from it until the card is written.
                        MemoryStream stream = new MemoryStream(c.Picture);
                        try
                        {
                            card.Photo = System.Drawing.Image.FromStream(stream);
                        }
                        catch (ArgumentException)
                        {
                            // Data that Image.FromStream can't decode is dropped from the item,
                            // and the card is written without a photo.
                            c.Picture = null;
                        }
                    }
                    // Each of the nine characters Windows forbids in file names becomes '_', e.g.
                    // "Lee/Ann: Work" gives "Lee_Ann_ Work". A null FileAs throws here.
                    string tmpName = c.FileAs.ToString().Replace("\\", "_").Replace("/", "_").Replace(":", "_").Replace("*", "_").Replace("?", "_").Replace("\"", "_").Replace("<", "_").Replace(">", "_").Replace("|", "_");
                    string saveContactFolder = tmpFolder + "\\Contact\\";
                    string contactFile = saveContactFolder + tmpName + ".vcf";

                    // The folder is created on demand before the first file is written.
                    if (!Directory.Exists(saveContactFolder))
                    {
                        Directory.CreateDirectory(saveContactFolder);
                    }
                    // Avoids overwriting existing files: if "Ann.vcf" exists, the loop tries
                    // "Ann(1).vcf", then "Ann(2).vcf", until a free name is found. Files left in
                    // the folder by earlier runs count as clashes too.
                    int doubleFlag = 1;
                    while (File.Exists(contactFile))
                    {
                        contactFile = tmpFolder + "\\Contact\\" + tmpName + "(" + doubleFlag.ToString() + ").vcf";
                        doubleFlag++;
                    }
                    card.ToFile(contactFile);

                    // Step is advanced after the file is written, so the first event reports 1/N
                    // and the last N/N.
                    pg.Step++;
                    pg.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ExportContact", "正在导出联络人...( {0}/{1} )"), pg.Step, pg.Total);
                    if (syncProgressHandler != null)
                    {
                        syncProgressHandler(this, pg);
                    }
                    // A handler stops the export by setting Interrupt on the shared args; files
                    // already written stay in the folder.
                    if (pg.Interrupt)
                    {
                        return false;
                    }
                    // Pumps window messages between cards so that a long export run on the UI
                    // thread keeps the window responsive.
                    Application.DoEvents();
                    #endregion
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// All files are parsed into memory before anything is passed to Contact.Add, so a parse
        /// failure returns false with no contact added. The Interrupt and Cancel flags on the
        /// shared args decide the result afterwards.
        /// </summary>
        public bool Import()
        {
            if (mobile != null && mobile.IsConnected)
            {
                List<ContactItem> contacts = new List<ContactItem>();
                //1.获取contact名称，然后获取文件，读取其信息
                string saveContactFolder = tmpFolder + "\\Contact";
                //判断是否存在入文件夹，如果存在才允许导入
                if (!Directory.Exists(saveContactFolder))
                {
                    // Without the folder there is nothing to import, and this is reported as
                    // failure.
                    return false;
                }
                // Only .vcf files directly in the folder are read; Total is their count, and the
                // writing phase reports progress against it.
                string[] contactList = Directory.GetFiles(saveContactFolder, "*.vcf");
                SyncProgressEventArgs pg = new SyncProgressEventArgs(0, contactList.Length, string.Empty);

                foreach (string vCardPath in contactList)
                {
                    // An exception for any single file, such as a malformed card or photo, ends
                    // the whole import with false.
                    try
                    {
                        vCardEx card = new vCardEx();
                        card.FromFile(vCardPath);
                        ContactItem cotact = new ContactItem();
                        if (card.Name != null)
                        {
                            cotact.FirstName = card.Name.FirstName;
                            cotact.LastName = card.Name.LastName;
                            // FileAs is filled only when the card has a name, even if it has a
                            // formatted name.
                            cotact.FileAs = card.FormattedName;
                        }
                        // MinValue stands for an unset birthday; a set one is stored as text, e.g.
                        // 1980-05-17.
                        if (card.BirthDate != DateTime.MinValue)
                        {
                            cotact.Birthday = card.BirthDate.ToString("yyyy-MM-dd");
                        }
                        if (card.EmailAddresses.Count > 0)
                        {
                            foreach (EmailAddress email in card.EmailAddresses)
                            {
                                // The mirror of the export: INTERNET is Email1, AOL Email2, no type Email3.
                                EmailAddressType_enum type = email.EmailType;
                                // INTERNET is tested first, so a card carrying both flags lands in
                                // Email1. When a card has several addresses of the same kind, the
                                // later one overwrites the earlier one.
                                if ((type & EmailAddressType_enum.INTERNET) == EmailAddressType_enum.INTERNET)
                                {
                                    cotact.Email1Address = email.Email;
                                }
                                else if ((type & EmailAddressType_enum.AOL) == EmailAddressType_enum.AOL)
                                {
                                    cotact.Email2Address = email.Email;
                                }
                                else
                                {
                                    cotact.Email3Address = email.Email;
                                }
                            }
                        }

                        string phoneNumber = GetPhone(card.PhoneNumbers, PhoneNumberType_enum.HOME);
                        if (!string.IsNullOrEmpty(phoneNumber))
                        {
                            // Spaces are stripped from numbers, e.g. "010 1234 5678" becomes
                            // "01012345678".
                            cotact.HomeTelephoneNumber = phoneNumber.Replace(" ", "");
                        }

                        phoneNumber = GetPhone(card.PhoneNumbers, PhoneNumberType_enum.CELL);
                        if (!string.IsNullOrEmpty(phoneNumber))
                        {
                            cotact.MobileTelephoneNumber = phoneNumber.Replace(" ", "");
                        }

                        // GetPhone returns the first entry carrying WORK, which may be a WORK|FAX
                        // entry if that comes first in the card.
                        phoneNumber = GetPhone(card.PhoneNumbers, PhoneNumberType_enum.WORK);
                        if (!string.IsNullOrEmpty(phoneNumber))
                        {
                            cotact.BusinessTelephoneNumber = phoneNumber.Replace(" ", "");
                        }

                        phoneNumber = GetPhone(card.PhoneNumbers, PhoneNumberType_enum.WORK | PhoneNumberType_enum.FAX);
                        if (!string.IsNullOrEmpty(phoneNumber))
                        {
                            cotact.BusinessFaxNumber = phoneNumber.Replace(" ", "");
                        }

                        // Numbers without a type are placed only after the typed ones, so they can
                        // fill only the slots left empty.
                        List<string> otherPhone = GetNoSpeciedPhone(card.PhoneNumbers);
                        foreach (string ph in otherPhone)
                        {
                            SetContactOtherPhone(cotact, ph);
                        }

                        if (!string.IsNullOrEmpty(card.Category))
                        {
                            cotact.Categories = card.Category;
                        }
                        if (card.Urls.Count > 0)
                        {
                            // Only the first URL and the first note on the card are kept.
                            cotact.WebPage = card.Urls[0].Data;
                        }
                        if (card.Title != null)
                        {
                            cotact.JobTitle = card.Title;
                        }
                        if (card.Organization != null)
                        {
                            // Splits the exported value back by position: ";Sales" gives an empty
                            // company and department Sales; "Acme;;B2" gives Acme, an empty
                            // department and office B2.
                            string[] company = card.Organization.Split(';');
                            if (company.Length >= 1)
                            {
                                cotact.CompanyName = company[0];
                            }
                            if (company.Length >= 2)
                            {
                                cotact.DepartMent = company[1];
                            }
                            if (company.Length >= 3)
                            {
                                cotact.OfficeLocation = company[2];
                            }
                        }
                        // Home and work addresses match by shared flags; the other address is
                        // found by asking for the empty type, see GetAddress.
                        DeliveryAddress address = GetAddress(card.Addresses, DeliveryAddressType_enum.HOME);
                        if (address != null)
                        {
                            cotact.HomeAddressCity = address.Locality;
                            cotact.HomeAddressCountry = address.Country;
                            cotact.HomeAddressStreet = address.Street;
                            cotact.HomeAddressState = address.Region;
                            cotact.HomeAddressCode = address.PostalCode;
                        }
                        address = GetAddress(card.Addresses, DeliveryAddressType_enum.WORK);
                        if (address != null)
                        {
                            cotact.BusinessAddressCity = address.Locality;
                            cotact.BusinessAddressCountry = address.Country;
                            cotact.BusinessAddressState = address.Region;
                            cotact.BusinessAddressStreet = address.Street;
                            cotact.BusinessAddressCode = address.PostalCode;
                        }
                        address = GetAddress(card.Addresses, default(DeliveryAddressType_enum));
                        if (address != null)
                        {
                            cotact.OtherAddressCity = address.Locality;
                            cotact.OtherAddressCountry = address.Country;
                            cotact.OtherAddressState = address.Region;
                            cotact.OtherAddressStreet = address.Street;
                            cotact.OtherAddressCode = address.PostalCode;
                        }
                        if (card.Notes.Count > 0)
                        {
                            cotact.BodyText = card.Notes[0].Data;
                        }
                        //1.写头像
                        if (card.Photo != null)
                        {
                            //写入头像
                            using (MemoryStream stream = new MemoryStream())
                            {
                                // Scaled to fit within 100x100 keeping the aspect ratio, then
                                // stored as JPEG bytes; both the stream and the scaled image are
                                // disposed after use.
                                using (Image img = MakeThumbnail(card.Photo, 100, 100, false))
                                {
                                    img.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);

                                    byte[] photo = stream.GetBuffer();
                                    if (photo.Length > 0)
                                    {
                                        cotact.Picture = photo;
                                    }
                                }
                            }
                        }


                        contacts.Add(cotact);
                    }
                    catch
                    {
                        return false;
                    }
                    // Cancel stops reading further files. The contacts read so far are still
                    // written, but the method then returns false at the end.
                    if (pg.Cancel)
                    {
                        break;
                    }
                }

                // Writes in batches of 50 with one progress event per batch; e.g. 120 contacts
                // give batches of 50, 50 and 20, reported as 50, 100 and 120 of the total.
                List<ContactItem> temp = new List<ContactItem>();
                foreach (ContactItem c in contacts)
                {
                    // Checked before each contact is queued, so a stop set by the last handler
                    // call also ends the loop; batches already passed to Contact.Add stay added.
                    if (pg.Interrupt)
                    {
                        return false;
                    }
                    temp.Add(c);
                    if (temp.Count >= 50)
                    {
                        Contact.Add(temp);
                        pg.Step += 50;
                        pg.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportContact", "正在写入联络人...( {0}/{1} )"), pg.Step, pg.Total);
                        if (syncProgressHandler != null)
                        {
                            syncProgressHandler(this, pg);
                        }

                        if (pg.Interrupt)
                        {
                            return false;
                        }
                        Application.DoEvents();

                        // The list is reused for the next batch, so it is cleared only after the
                        // batch has been added and reported.
                        temp.Clear();
                    }
                }
                // The final batch holds fewer than 50 contacts, so Step grows by its real size
                // rather than by 50.
                if (temp.Count > 0)
                {
                    Contact.Add(temp);
                    pg.Step += temp.Count;
                    pg.Text = string.Format(LanguageManager.GetInstance().GetString("MobileSyncGuide.Text.ImportContact", "正在写入联络人...( {0}/{1} )"), pg.Step, pg.Total);
                    if (syncProgressHandler != null)
                    {
                        syncProgressHandler(this, pg);
                    }
                    if (pg.Interrupt)
                    {
                        return false;
                    }
                    Application.DoEvents();
                    temp.Clear();
                }
                // True only when reading was not cancelled; with Cancel set, the contacts already
                // written stay but the result is false.
                if (!pg.Cancel)
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Returns "" rather than null when nothing matches; callers test the result with
        /// IsNullOrEmpty.
        /// </summary>
        private string GetPhone(PhoneNumberCollection phones, PhoneNumberType_enum type)
        {
            PhoneNumber phone = GetPhoneEx(phones, type);
            if (phone != null)
            {
                return phone.Number;
            }
            return "";
        }

        /// <summary>
        /// Collects, in card order, the numbers whose type is exactly Unspecified, with spaces
        /// removed; numbers carrying any flag are left out.
        /// </summary>
        private List<string> GetNoSpeciedPhone(PhoneNumberCollection phones)
        {
            List<string> numbers = new List<string>();
            foreach (PhoneNumber phone in phones)
            {
                if (phone.NumberType == PhoneNumberType_enum.Unspecified)
                {
                    string phoneNumber = phone.Number;
                    phoneNumber = phoneNumber.Replace(" ", "");
                    numbers.Add(phoneNumber);
                }
            }
            return numbers;
        }

        /// <summary>
        /// Returns the first phone whose type contains every flag in the requested type. Asking for
        /// WORK matches WORK and WORK|FAX entries, while asking for WORK|FAX matches only entries
        /// that carry both flags. It returns null when nothing matches.
        /// </summary>
        private PhoneNumber GetPhoneEx(PhoneNumberCollection phones, PhoneNumberType_enum type)
        {
            PhoneNumber phone = null;
            foreach (PhoneNumber p in phones)
            {
                if ((p.NumberType & type) == type)
                {
                    phone = p;
                    return phone;
                }

            }
            return phone;
        }
        private DeliveryAddress GetAddress(DeliveryAddressCollection addresses, DeliveryAddressType_enum type)
        {
            DeliveryAddress address = null;
            foreach (DeliveryAddress ads in addresses)
            {
                // An address matches if it shares any flag with the requested type, or has none
                // when none is asked for (the other address). One also flagged DEFAULT is
                // returned at once; otherwise the last match wins.
                if ((ads.AddressType & type) != 0 || ads.AddressType == type)
                {
                    if ((ads.AddressType & DeliveryAddressType_enum.DEFAULT) != 0)
                    {
                        return ads;
                    }
                    address = ads;

                }
            }
            return address;
        }

        /// <summary>
        /// Puts an untyped number into the first empty slot in a fixed order. A number exactly 11
        /// characters long goes to mobile first if mobile is empty; any other number tries home,
        /// business, mobile, car and radio in turn. Once all six slots are taken, the number is
        /// appended to the notes.
        /// </summary>
        private void SetContactOtherPhone(ContactItem contact, string phoneNumber)
        {
            if (phoneNumber.Length == 11 && string.IsNullOrEmpty(contact.MobileTelephoneNumber))
            {
                contact.MobileTelephoneNumber = phoneNumber;
            }
            else if (string.IsNullOrEmpty(contact.HomeTelephoneNumber))
            {
                contact.HomeTelephoneNumber = phoneNumber;
            }
            else if (string.IsNullOrEmpty(contact.BusinessTelephoneNumber))
            {
                contact.BusinessTelephoneNumber = phoneNumber;
            }
            else if (string.IsNullOrEmpty(contact.MobileTelephoneNumber))
            {
                contact.MobileTelephoneNumber = phoneNumber;
            }
            else if (string.IsNullOrEmpty(contact.CarTelephoneNumber))
            {
                contact.CarTelephoneNumber = phoneNumber;
            }
            else if (string.IsNullOrEmpty(contact.RadioTelephoneNumber))
            {
                contact.RadioTelephoneNumber = phoneNumber;
            }
            else
            {
                // A null BodyText is treated as empty by the concatenation, so the first overflow
                // gives " OtherPhone:<number>;".
                contact.BodyText = contact.BodyText + " OtherPhone:" + phoneNumber + ";";
            }
        }

        #region 过滤

        /// <summary>
        /// 改变图片尺寸
        /// </summary>
        /// <param name="originalImage">原图资源</param>
        /// <param name="width">预设宽度</param>
        /// <param name="height">预设高度</param>
        /// <param name="fill">多余区域是否补黑</param>
        /// <returns>一个Image对象</returns>
        private Image MakeThumbnail(Image originalImage, int width, int height, bool fill)
        {
            fill = false;
            //如果原资源不存在,返回空
            if (originalImage == null)
            {
                // Import calls this only with a non-null photo, so this branch returns null only
                // for other callers.
                return null;
            }
            //定义缩放得到的图片宽高
            int towidth = 0;
            int toheight = 0;
            //原图宽高
            int ow = originalImage.Width;
            int oh = originalImage.Height;
            //如果原图宽高大于预设宽高
            if (ow > width || oh > height)
            {
                // The side with the larger shrink ratio sets the scale. E.g. 400x200 into 100x100:
                // the width ratio 4 is not below the height ratio 2, so the width becomes 100 and
                // the height 200*100/400 = 50; integer division rounds down.
                if ((double)originalImage.Width / width < (double)originalImage.Height / height)
                {
                    toheight = height;
                    towidth = originalImage.Width * height / originalImage.Height;
                }
                else
                {
                    towidth = width;
                    toheight = originalImage.Height * width / originalImage.Width;
                }
            }
            else
            {
                // Images within the limits are scaled up to touch the box, e.g. 50x80 gives a
                // width of (int)(100*0.625) = 62 and a height of 100; a square image becomes
                // exactly width by height.
                towidth = width;
                toheight = height;
                if (ow > oh)
                {
                    toheight = (int)(height * ((double)oh / ow));
                }
                else if (ow < oh)
                {
                    towidth = (int)(width * ((double)ow / oh));
                }
            }

            Image image = null;
            Graphics g = null;
            if (fill)
            {
                image = new Bitmap(width, height);
                g = Graphics.FromImage(image);
                g.Clear(Color.Black);
            }
            else
            {
                // The bitmap is exactly the target size, with a transparent background under the
                // drawn image.
                image = new Bitmap(towidth, toheight);
                g = Graphics.FromImage(image);
                g.Clear(Color.Transparent);
            }

            // High-quality interpolation and smoothing give a better result when the image is
            // scaled down by large factors.
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            if (fill)
            {
                int x = (width - towidth) / 2;
                int y = (height - toheight) / 2;
                g.DrawImage(originalImage, new Rectangle(x, y, towidth, toheight), new Rectangle(0, 0, ow, oh), GraphicsUnit.Pixel);
            }
            else
            {
                // Maps the full source rectangle onto the target size in pixel units, so the whole
                // picture is scaled, not cropped.
                g.DrawImage(originalImage, new Rectangle(0, 0, towidth, toheight), new Rectangle(0, 0, ow, oh), GraphicsUnit.Pixel);
            }
            return image;
        }
        #endregion
        #endregion
    }
}
