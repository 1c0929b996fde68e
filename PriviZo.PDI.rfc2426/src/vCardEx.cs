using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace PriviZo.PDI.rfc2426
{
    public class Name
    {
        public Name(string lastName, string firstName, string additionalNames, string prefix, string suffix)
        {
            LastName = lastName;
            FirstName = firstName;
            AdditionalNames = additionalNames;
            Prefix = prefix;
            Suffix = suffix;
        }

        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string AdditionalNames { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
    }

    public class PhoneNumber
    {
        public PhoneNumberType_enum NumberType { get; set; }
        public string Number { get; set; }
    }

    public class DeliveryAddress
    {
        public DeliveryAddressType_enum AddressType { get; set; }
        public string PostOfficeBox { get; set; }
        public string ExtendedAddress { get; set; }
        public string Street { get; set; }
        public string Locality { get; set; }
        public string Region { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }

        /// <summary>
        /// The formatted address, written as the LABEL that follows the ADR.
        /// </summary>
        public string Label { get; set; }
    }

    public class EmailAddress
    {
        public EmailAddressType_enum EmailType { get; set; }
        public string Email { get; set; }
    }

    public class Url
    {
        public UrlType_enum UrlType { get; set; }
        public string Data { get; set; }
    }

    public class Note
    {
        public string Data { get; set; }
    }

    public class IMAddress
    {
        public string Service { get; set; }
        public string Address { get; set; }
    }

    public class PhoneNumberCollection : List<PhoneNumber>
    {
        public void Add(PhoneNumberType_enum type, string number)
        {
            Add(new PhoneNumber { NumberType = type, Number = number });
        }
    }

    public class DeliveryAddressCollection : List<DeliveryAddress>
    {
        public void Add(DeliveryAddressType_enum type, string postOfficeBox, string extendedAddress, string street, string locality, string region, string postalCode, string country)
        {
            Add(new DeliveryAddress { AddressType = type, PostOfficeBox = postOfficeBox, ExtendedAddress = extendedAddress, Street = street, Locality = locality, Region = region, PostalCode = postalCode, Country = country });
        }
    }

    public class EmailAddressCollection : List<EmailAddress>
    {
        public void Add(EmailAddressType_enum type, string email)
        {
            Add(new EmailAddress { EmailType = type, Email = email });
        }
    }

    public class UrlCollection : List<Url>
    {
        public void Add(UrlType_enum type, string url)
        {
            Add(new Url { UrlType = type, Data = url });
        }
    }

    public class NoteCollection : List<Note>
    {
        public void Add(string note)
        {
            Add(new Note { Data = note });
        }
    }

    public class IMAddressCollection : List<IMAddress>
    {
        public void Add(string service, string address)
        {
            Add(new IMAddress { Service = service, Address = address });
        }
    }

    /// <summary>
    /// One vCard (RFC 2426, vCard 3.0). Written as 3.0; read from 3.0 and 2.1 text, one card or
    /// several in a file.
    /// </summary>
    public class vCardEx
    {
        public vCardEx()
        {
            // MinValue means no birthday, and ToText then writes no BDAY.
            BirthDate = DateTime.MinValue;
            NickNames = new List<string>();
            Urls = new UrlCollection();
            Notes = new NoteCollection();
            PhoneNumbers = new PhoneNumberCollection();
            Addresses = new DeliveryAddressCollection();
            EmailAddresses = new EmailAddressCollection();
            IMAddresses = new IMAddressCollection();
        }

        public Name Name { get; set; }
        public string FormattedName { get; set; }
        public string Organization { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// When this is non-empty, ToText writes it in place of Name.Suffix. Parse fills both from
        /// the fifth N component.
        /// </summary>
        public string Suffix { get; set; }
        public string Category { get; set; }
        public string AssistantName { get; set; }
        public string AssistantTel { get; set; }
        public string Children { get; set; }
        public string Spouse { get; set; }

        /// <summary>
        /// DateTime.MinValue when there is none.
        /// </summary>
        public DateTime BirthDate { get; set; }
        public Image Photo { get; set; }
        public List<string> NickNames { get; private set; }
        public UrlCollection Urls { get; private set; }
        public NoteCollection Notes { get; private set; }
        public PhoneNumberCollection PhoneNumbers { get; private set; }
        public DeliveryAddressCollection Addresses { get; private set; }
        public EmailAddressCollection EmailAddresses { get; private set; }
        public IMAddressCollection IMAddresses { get; private set; }

        /// <summary>
        /// These TEL types are written as they stand. Any other flag name gets an X- prefix, which
        /// Parse strips again.
        /// </summary>
        private static readonly string[] StandardPhoneTypes = { "CELL", "HOME", "WORK", "CAR", "PAGER", "FAX" };

        public void ToFile(string file)
        {
            WriteFile(file, new[] { this });
        }

        /// <summary>
        /// Reads the first card of the file.
        /// </summary>
        public void FromFile(string file)
        {
            // A file with no complete card gives a blank card, so every property is reset rather
            // than left over.
            vCardEx card = ReadFile(file).FirstOrDefault() ?? new vCardEx();
            // Every property, the collections included, takes the read card's value. The
            // collections are then the read card's own lists.
            foreach (System.Reflection.PropertyInfo property in typeof(vCardEx).GetProperties())
            {
                property.SetValue(this, property.GetValue(card));
            }
        }

        public static void WriteFile(string file, IEnumerable<vCardEx> cards)
        {
            // Written as UTF-8 without a byte-order mark. The cards are simply concatenated, since
            // each one ends in CRLF.
            File.WriteAllText(file, string.Concat(cards.Select(c => c.ToText())), new UTF8Encoding(false));
        }

        public static List<vCardEx> ReadFile(string file)
        {
            return Parse(File.ReadAllText(file));
        }

        private static string Escape(string value)
        {
            // Backslashes go first, so the ones added for ';', ',' and line breaks are not
            // doubled. E.g. "Smith, Jr." becomes "Smith\, Jr.", and a line break becomes the two
            // characters \n.
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");
        }

        private static string Types<T>(T flags, Func<string, string> name) where T : struct
        {
            // Only int-sized flag enums work here. Zero-valued members are skipped because every
            // value contains them. E.g. a value of 5 names the members 1 and 4, giving
            // ";TYPE=A,B".
            int value = Convert.ToInt32(flags);
            string[] names = Enum.GetValues(typeof(T)).Cast<object>().Where(v => Convert.ToInt32(v) != 0 && (value & Convert.ToInt32(v)) == Convert.ToInt32(v)).Select(v => name(v.ToString())).ToArray();
            return names.Length == 0 ? string.Empty : ";TYPE=" + string.Join(",", names);
        }

        private static string PhoneType(string name)
        {
            // The match is ordinal and case-sensitive against the enum member names.
            return StandardPhoneTypes.Contains(name) ? name : "X-" + name.ToUpperInvariant();
        }

        public string ToText()
        {
            List<string> lines = new List<string> { "BEGIN:VCARD", "VERSION:3.0" };
            // A missing Name still gives an N line with five empty components, because vCard 3.0
            // requires N.
            Name n = Name ?? new Name("", "", "", "", "");
            lines.Add("N:" + string.Join(";", new[] { n.LastName, n.FirstName, n.AdditionalNames, n.Prefix, string.IsNullOrEmpty(Suffix) ? n.Suffix : Suffix }.Select(Escape)));
            // FN falls back to "first last", trimmed. When both are empty, FN is an empty value.
            lines.Add("FN:" + Escape(FormattedName ?? (n.FirstName + " " + n.LastName).Trim()));
            // The ';' characters in Organization are kept as component separators, so only each
            // component is escaped.
            Add(lines, "ORG", Organization == null ? null : string.Join(";", Organization.Split(';').Select(Escape)));
            Add(lines, "TITLE", Escape(Title));
            Add(lines, "CATEGORIES", Escape(Category));
            Add(lines, "X-ASSISTANT", Escape(AssistantName));
            Add(lines, "X-ASSISTANT-TEL", Escape(AssistantTel));
            Add(lines, "X-CHILDREN", Escape(Children));
            Add(lines, "X-SPOUSE", Escape(Spouse));
            if (NickNames.Count > 0)
            {
                lines.Add("NICKNAME:" + string.Join(",", NickNames.Select(Escape)));
            }
            if (BirthDate != DateTime.MinValue)
            {
                // Written as an ISO date whatever the current culture is.
                lines.Add("BDAY:" + BirthDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            }
            lines.AddRange(PhoneNumbers.Select(p => "TEL" + Types(p.NumberType, PhoneType) + ":" + Escape(p.Number)));
            foreach (DeliveryAddress a in Addresses)
            {
                // DEFAULT is written as PREF, and Parse maps PREF back to DEFAULT.
                string types = Types(a.AddressType, s => s == "DEFAULT" ? "PREF" : s);
                lines.Add("ADR" + types + ":" + string.Join(";", new[] { a.PostOfficeBox, a.ExtendedAddress, a.Street, a.Locality, a.Region, a.PostalCode, a.Country }.Select(Escape)));
                // LABEL follows its ADR with the same types. Parse attaches each LABEL to the most
                // recent ADR, so this order matters.
                Add(lines, "LABEL" + types, Escape(a.Label));
            }
            lines.AddRange(EmailAddresses.Select(e => "EMAIL" + Types(e.EmailType, s => s) + ":" + Escape(e.Email)));
            lines.AddRange(IMAddresses.Select(i => "X-" + i.Service.ToUpperInvariant() + ":" + Escape(i.Address)));
            lines.AddRange(Urls.Select(u => "URL:" + Escape(u.Data)));
            lines.AddRange(Notes.Select(note => "NOTE:" + Escape(note.Data)));
            if (Photo != null)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    // Always re-encoded as JPEG, whatever format the image had.
                    Photo.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    lines.Add("PHOTO;ENCODING=b;TYPE=JPEG:" + Convert.ToBase64String(stream.ToArray()));
                }
            }
            lines.Add("END:VCARD");
            StringBuilder text = new StringBuilder();
            foreach (string line in lines)
            {
                // Lines longer than 75 octets of UTF-8 are folded, never inside a character: the
                // rest goes on lines that start with a space.
                int octets = 0;
                for (int i = 0; i < line.Length; i++)
                {
                    // A surrogate pair is measured and appended as one unit, so a fold never
                    // splits it.
                    int width = char.IsSurrogatePair(line, i) ? 2 : 1;
                    // UTF-8 size of this character, e.g. 'é' is 2 octets and a surrogate pair is
                    // 4.
                    int size = Encoding.UTF8.GetByteCount(line.Substring(i, width));
                    if (octets + size > 75)
                    {
                        text.Append("\r\n ");
                        // The leading space of a continuation line counts as its first octet.
                        octets = 1;
                    }
                    text.Append(line, i, width);
                    octets += size;
                    i += width - 1;
                }
                // Every line, the last included, ends in CRLF.
                text.Append("\r\n");
            }
            return text.ToString();
        }

        /// <summary>
        /// A null or empty value drops the whole property.
        /// </summary>
        private static void Add(List<string> lines, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                lines.Add(name + ":" + value);
            }
        }

        /// <summary>
        /// Splits a value at the separator, outside backslash escapes, and unescapes the parts.
        /// </summary>
        private static string[] Split(string value, char separator)
        {
            List<string> parts = new List<string>();
            StringBuilder part = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                // A lone backslash at the very end is kept as a literal character.
                if (c == '\\' && i + 1 < value.Length)
                {
                    char next = value[++i];
                    // \n and \N become a line break. Any other escaped character stands for
                    // itself, e.g. \; gives ';'.
                    part.Append(next == 'n' || next == 'N' ? '\n' : next);
                }
                else if (c == separator)
                {
                    parts.Add(part.ToString());
                    part.Clear();
                }
                else
                {
                    part.Append(c);
                }
            }
            // The last part is always added, so even an empty value yields one part and parts[0]
            // always exists.
            parts.Add(part.ToString());
            return parts.ToArray();
        }

        private static string Part(string[] parts, int index)
        {
            // Missing trailing components read as empty, e.g. "N:Smith" gives an empty first name.
            return index < parts.Length ? parts[index] : string.Empty;
        }

        private static string QuotedPrintable(string value, Encoding encoding)
        {
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < value.Length; i++)
            {
                int code;
                // "=" followed by two hex digits is one byte, e.g. =C3=A9 decodes as 'é' in UTF-8.
                // Anything else is literal text.
                if (value[i] == '=' && i + 2 < value.Length && int.TryParse(value.Substring(i + 1, 2), NumberStyles.HexNumber, null, out code))
                {
                    bytes.Add((byte)code);
                    i += 2;
                }
                else
                {
                    // Literal characters are encoded in the same charset, so they join the decoded
                    // bytes into one byte sequence.
                    bytes.AddRange(encoding.GetBytes(value[i].ToString()));
                }
            }
            return encoding.GetString(bytes.ToArray());
        }

        public static List<vCardEx> Parse(string text)
        {
            // Unfolds continuation lines (a line break followed by a space or tab).
            text = text.Replace("\r\n", "\n").Replace("\n ", "").Replace("\n\t", "");
            List<vCardEx> cards = new List<vCardEx>();
            vCardEx card = null;
            string[] lines = text.Split('\n');
            for (int l = 0; l < lines.Length; l++)
            {
                string line = lines[l];
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    continue;
                }
                string[] head = line.Substring(0, colon).Split(';');
                string name = head[0].ToUpperInvariant();
                // A group prefix is dropped, so "item1.TEL" is handled as TEL.
                int dot = name.IndexOf('.');
                if (dot >= 0)
                {
                    name = name.Substring(dot + 1);
                }
                string value = line.Substring(colon + 1);
                List<string> types = new List<string>();
                Encoding charset = Encoding.UTF8;
                bool qp = false, base64 = false;
                foreach (string parameter in head.Skip(1))
                {
                    string[] pair = parameter.Split(new[] { '=' }, 2);
                    string key = pair[0].ToUpperInvariant();
                    // A bare parameter in vCard 2.1 style, such as ";HOME" or ";QUOTED-PRINTABLE",
                    // is its own value.
                    string val = pair.Length > 1 ? pair[1] : pair[0];
                    if (key == "ENCODING" || pair.Length == 1 && (key == "QUOTED-PRINTABLE" || key == "BASE64"))
                    {
                        qp |= val.ToUpperInvariant() == "QUOTED-PRINTABLE";
                        base64 |= val.ToUpperInvariant() == "B" || val.ToUpperInvariant() == "BASE64";
                    }
                    else if (key == "CHARSET")
                    {
                        // Encoding.GetEncoding throws on an unknown charset name, and that ends
                        // the whole Parse.
                        charset = Encoding.GetEncoding(val);
                    }
                    else if (key == "TYPE" || pair.Length == 1)
                    {
                        // Types are upper-cased and split, e.g. TYPE=home,work gives HOME and
                        // WORK.
                        types.AddRange(val.ToUpperInvariant().Split(','));
                    }
                }
                if (qp)
                {
                    // A quoted-printable value that ends in "=" goes on in the next line.
                    while (value.EndsWith("=") && l + 1 < lines.Length)
                    {
                        // The "=" and the line break between soft-broken parts are both dropped.
                        value = value.Substring(0, value.Length - 1) + lines[++l];
                    }
                    value = QuotedPrintable(value, charset);
                }

                // A second BEGIN before END discards the card that is open.
                if (name == "BEGIN" && value.ToUpperInvariant() == "VCARD")
                {
                    card = new vCardEx();
                    continue;
                }
                // Lines outside BEGIN and END are ignored.
                if (card == null)
                {
                    continue;
                }
                string[] parts = Split(value, ';');
                switch (name)
                {
                    case "END":
                        // A card is kept only when its END is reached. A card without END is lost.
                        cards.Add(card);
                        card = null;
                        break;
                    case "N":
                        card.Name = new Name(Part(parts, 0), Part(parts, 1), Part(parts, 2), Part(parts, 3), Part(parts, 4));
                        // The fifth component also goes to Suffix, which ToText prefers on output.
                        card.Suffix = Part(parts, 4);
                        break;
                    // '\0' never appears in the text, so this split only unescapes and keeps ';'
                    // and ',' as text.
                    case "FN": card.FormattedName = Split(value, '\0')[0]; break;
                    // Components are unescaped and rejoined with ';', the form ToText splits
                    // again.
                    case "ORG": card.Organization = string.Join(";", parts); break;
                    // Only the text up to the first unescaped ';' is kept.
                    case "TITLE": card.Title = parts[0]; break;
                    case "CATEGORIES": card.Category = Split(value, '\0')[0]; break;
                    case "X-ASSISTANT": card.AssistantName = parts[0]; break;
                    case "X-ASSISTANT-TEL": card.AssistantTel = parts[0]; break;
                    case "X-CHILDREN": card.Children = parts[0]; break;
                    case "X-SPOUSE": card.Spouse = parts[0]; break;
                    case "NICKNAME": card.NickNames.AddRange(Split(value, ',')); break;
                    case "URL": card.Urls.Add(UrlType_enum.DEFAULT, Split(value, '\0')[0]); break;
                    case "NOTE": card.Notes.Add(Split(value, '\0')[0]); break;
                    case "EMAIL":
                        card.EmailAddresses.Add(Flags<EmailAddressType_enum>(types, s => s), parts[0]);
                        break;
                    case "TEL":
                        // A type such as X-FOO matches the member FOO, reversing PhoneType.
                        card.PhoneNumbers.Add(Flags<PhoneNumberType_enum>(types, s => s.StartsWith("X-") ? s.Substring(2) : s), parts[0]);
                        break;
                    case "ADR":
                        card.Addresses.Add(Flags<DeliveryAddressType_enum>(types, s => s == "PREF" ? "DEFAULT" : s), Part(parts, 0), Part(parts, 1), Part(parts, 2), Part(parts, 3), Part(parts, 4), Part(parts, 5), Part(parts, 6));
                        break;
                    case "LABEL":
                        if (card.Addresses.Count > 0)
                        {
                            card.Addresses.Last().Label = Split(value, '\0')[0];
                        }
                        break;
                    case "BDAY":
                        DateTime birth;
                        // Only the date part is read, e.g. "1980-05-17T00:00:00Z" uses its first
                        // ten characters. An unreadable date leaves BirthDate at MinValue.
                        if (DateTime.TryParseExact(value.Length >= 10 ? value.Substring(0, 10) : value, new[] { "yyyy-MM-dd", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out birth))
                        {
                            card.BirthDate = birth;
                        }
                        break;
                    case "PHOTO":
                        if (base64)
                        {
                            // Only inline base64 photos are read. A PHOTO without base64 encoding
                            // leaves Photo unset.
                            card.Photo = Image.FromStream(new MemoryStream(Convert.FromBase64String(value)));
                        }
                        break;
                }
            }
            return cards;
        }

        /// <summary>
        /// The flags of an enum named by the TYPE values, matched case-insensitively after the
        /// given renaming; other values are ignored.
        /// </summary>
        private static T Flags<T>(List<string> types, Func<string, string> rename) where T : struct
        {
            // Flags are combined as int, so T must fit in int. Unknown type names add nothing.
            int value = 0;
            foreach (string type in types)
            {
                string name = rename(type);
                foreach (object flag in Enum.GetValues(typeof(T)))
                {
                    if (string.Equals(flag.ToString(), name, StringComparison.OrdinalIgnoreCase))
                    {
                        value |= Convert.ToInt32(flag);
                    }
                }
            }
            return (T)Enum.ToObject(typeof(T), value);
        }
    }
}
